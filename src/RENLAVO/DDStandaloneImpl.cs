/*
 * Chooses the simulated standalone service classes for DDImpl; DDInterface.sInstance does not
 * build this combination.
 */
namespace RENLAVO
{
    class DDStandaloneImpl : DDImpl<DDStandAloneIap, DDStandaloneAD, DDStandaloneLog, DDStandaloneRATE, DDStandaloneMoreApps>
    {}
}
