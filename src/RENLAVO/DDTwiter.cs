/*
 * Opens one fixed Twitter page in the platform's browser through Application.OpenURL.
 */
using UnityEngine;

namespace RENLAVO
{
    public static class DDTwiter
    {
        const string TWITTER_PAGE_URL = "https://twitter.com/YOUR_TWITTER_ACCOUNT";

        public static void OpenTwitterPage()
        {
            Application.OpenURL(TWITTER_PAGE_URL);
        }
    }
}
