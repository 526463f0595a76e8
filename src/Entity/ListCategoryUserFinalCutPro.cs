/*
 * Same shape as the system category entity, kept in its own set.
 */
using System;


using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class ListCategoryUserFinalCutPro
    {


        [Key]
        public Int16 IDFinalCutPro { get; set; }
        public string NameFinalCutPro { get; set; }




    }
}
