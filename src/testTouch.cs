using UnityEngine;
using UnityEngine.UI;
using RENLAVO;

public class testTouch : MonoBehaviour
{
    public Text mMyText;
    int mCount=0;

    // Use this for initialization
    void Start()
    {
        // Needs a DDTouchSingle on the same object. Each touch shows its phase, position and a
        // running count.
        GetComponent<DDTouchSingle>().AddCallback((DDTouch touch) =>
        {
            this.mMyText.text = touch.Phase + ", " + touch.Position+", count="+(++this.mCount);
            return true;
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
