/*
 * Base class for camera image effects. The material is built from the assigned shader on first
 * access and cached.
 */
using UnityEngine;


[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class PostEffectBase : MonoBehaviour
{


    #region Material  
    public Shader shader;
    private Material _material;
    public Material _Material  
    {  
        get  
        {  
            if (_material == null)  
            {  
                _material = GenerateMaterial(shader);  
            }  
            return _material;  
        }  
    }  
    #endregion  
    /// <summary>
    /// Returns null when the shader is missing or unsupported. DontSave keeps the material out of
    /// saved scenes and out of unloading of unused assets.
    /// </summary>
    protected Material GenerateMaterial(Shader shader)  
    {  
        if (shader == null)  
        {  
            return null;  
        }  
        if (shader.isSupported == false)  
        {  
            return null;  
        }  
        Material material = new Material(shader);  
        material.hideFlags = HideFlags.DontSave;  
        if (material)  
        {  
            return material;  
        }  
        return null;  
    }  
}
