/*
 * Opens the game's Facebook page through the system's URL handler.
 */
using UnityEngine;

namespace RENLAVO
{
    public static class DDFacebook
    {
        const string FACEBOOK_PAGE_URL = "https://www.facebook.com/YOUR_FACEBOOK_PAGE";

        public static void OpenFacebookPage()
        {
            Application.OpenURL(FACEBOOK_PAGE_URL);
        }
    }
}
