using UnityEngine;

namespace RENLAVO
{
    /// <summary>
    /// A busy indicator: a persistent object that exists while it is shown.
    /// </summary>
    public static class DDHourGlass
    {
        static GameObject sHourGlass;

        public static void ShowHourGlass()
        {
            if (!sHourGlass)
            {
                sHourGlass = DDDontDestroy.NewDontDestroyGO("__DDHourGlass");
            }
        }

        public static void HideHourGlass()
        {
            if (sHourGlass)
            {
                Object.Destroy(sHourGlass);
            }
            sHourGlass = null;
        }
    }
}
