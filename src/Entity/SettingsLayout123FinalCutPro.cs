/*
 * Layout settings row with an Int16 key, a font size, two colour values stored as strings, and a
 * banner timer like the one in the management entity.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FinalCutPro.Entity
{
    public class SettingsLayout123FinalCutPro
    {

        [Key]
        [DefaultValue(1)]
        public Int16 IDFinalCutPro { get; set; }
        public Int16 FontSize123FinalCutPro { get; set; }
        public string ColorFont123FinalCutPro { get; set; }
        public string BackgroudColor123FinalCutPro { get; set; }
        [DefaultValue(1)]
        public int BannerTimer { get; set; }





    }
}
