/*
 * Scrolls one material's texture offset by uvAnimationRate each frame and flips sentido whenever
 * the x offset leaves 0 to 0.5, so the texture swings back and forth.
 */
using UnityEngine;

public class AnimaTextura : MonoBehaviour
{
    public int materialIndex = 0;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    public int sentido = -1;

    Vector2 uvOffset = Vector2.zero;


    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime * sentido);
        if (renderer.enabled)
        {
            renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }

        if (uvOffset.x > 0.5 || uvOffset.x < 0 )
        {
            this.sentido = this.sentido * -1;
        }


    }
}
