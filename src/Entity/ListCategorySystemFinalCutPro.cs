/*
 * Maps a system category as an Int16 key and a name, nothing more.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class ListCategorySystemFinalCutPro
    {


        [Key]
        public Int16 IDFinalCutPro { get; set; }
        public string NameFinalCutPro { get; set; }





    }
}
