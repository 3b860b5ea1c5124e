/*
 * Contract with one parameterless Open call returning nothing.
 */
namespace RENLAVO
{
    public interface IDDMoreApps
    {
        void Open();
    }
}
