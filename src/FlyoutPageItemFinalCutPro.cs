/*
 * Plain settable data holder pairing a title string and an icon source string with a Type.
 */
using System;

namespace FinalCutPro
{
    public class FlyoutPageItemFinalCutPro
    {
        public string TitleFinalCutPro { get; set; }

        public string IconSourceFinalCutPro { get; set; }

        public Type TargetTypeFinalCutPro { get; set; }
    }
}
