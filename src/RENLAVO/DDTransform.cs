using UnityEngine;

/// <summary>
/// Transform helpers. In the global namespace, because some callers do not import RENLAVO.
/// </summary>
public static class DDTransform
{
    /// <summary>
    /// The transform at aPath below aRoot, such as "/Panel/ButtonBonus"; null if there is none.
    /// </summary>
    public static Transform ddexFindDescendant(this Transform aRoot, string aPath)
    {
        return aRoot.Find(aPath.TrimStart('/'));
    }

    /// <summary>
    /// Gives the object and all its descendants the layer of the object's parent.
    /// </summary>
    public static void ddexSetLayer把父Layer赋给本对象及其子孙(this GameObject aGameObject)
    {
        SetLayer(aGameObject.transform, aGameObject.transform.parent.gameObject.layer);
    }

    static void SetLayer(Transform aTransform, int aLayer)
    {
        aTransform.gameObject.layer = aLayer;
        foreach (Transform child in aTransform)
        {
            SetLayer(child, aLayer);
        }
    }
}
