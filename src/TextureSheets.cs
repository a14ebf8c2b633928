using UnityEngine;
using System.Collections;
 
//Use with mesh.
//Place many/all texures used by animation in the array named 'textures'.
public class TextureSheets : MonoBehaviour {
    public Texture2D[] textures ;
    public float lapse ;
    private int index = 0;
    void Start(){        
        StartCoroutine(Animate());
        // Disabling does not stop the coroutine; it runs until the object is deactivated or
        // destroyed.
        enabled = false;
    }
    IEnumerator Animate() {
        while(true){
             // Needs at least one texture.
             renderer.material.SetTexture("_MainTex", textures[index] );
             index++ ;
             if (index >= textures.Length)
                 index = 0 ;   
             yield return new WaitForSeconds(lapse) ;
        }
    }
}
