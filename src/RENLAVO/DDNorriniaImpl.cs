/*
 * Chooses the DDNorrinia service classes for DDImpl; DDInterface.sInstance builds this
 * combination.
 */
namespace RENLAVO
{
    class DDNorriniaImpl : DDImpl<DDNorriniaIAP, 
        DDNorriniaAD, DDNorriniaLOG, 
        DDNorriniaRate, DDNorriniaMoreapps>
    {}
}
