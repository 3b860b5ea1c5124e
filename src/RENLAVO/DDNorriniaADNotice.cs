/*
 * Receives string results sent from Java to this persistent object and forwards them to the linked
 * DDNorriniaAD; only the exact text "true" becomes true.
 */
namespace RENLAVO {
    using System;
    using UnityEngine;

    public class DDNorriniaADNotice : MonoBehaviour {
        public DDNorriniaAD _DDNorriniaAD;

        public void OnRewardAdShowDone(string isBonus) {
            DDLog.Log("DDNorriniaADNotice.OnRewardAdShowDone", isBonus);
            _DDNorriniaAD.OnRewardAdShowDone("true".Equals(isBonus));
        }

        public void OnPageAdShowDone(string isBonus) {
            DDLog.Log("DDNorriniaADNotice.OnPageAdShowDone", isBonus);
            _DDNorriniaAD.OnPageAdShowDone("true".Equals(isBonus));
        }
    }
}
