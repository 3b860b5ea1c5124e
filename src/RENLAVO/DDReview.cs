/*
 * Forwards a rating request to the rate member of DDInterface.sInstance.
 */
namespace RENLAVO
{
    public static class DDReview
    {
        public static void Review评论评星()
        {
            DDInterface.sInstance.rate.Rate();
        }
    }
}
