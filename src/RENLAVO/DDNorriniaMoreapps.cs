/*
 * Satisfies IDDMoreApps with an Open method that does nothing.
 */
namespace RENLAVO
{
    public class DDNorriniaMoreapps : IDDMoreApps
    {
        public void Open()
        {
        }
    }
}
