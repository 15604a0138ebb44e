/*
 * Scrolls texture offsets every frame so textures appear to move across the renderer's material.
 */
using UnityEngine;
namespace Invector
{
    public class vAnimateUV : MonoBehaviour
    {
        public Vector2 speed;
        private Vector2 offSet;
        public Renderer _renderer;
        public string[] textureParameters = new string[] { "_MainTex" };

        void Update()
        {
            // Scaling by deltaTime makes speed texture units per second, so speed.x 0.5 shifts
            // half a tile each second.
            offSet.x += speed.x * Time.deltaTime;
            offSet.y += speed.y * Time.deltaTime;
            // Applies the same offset to every property named in textureParameters.
            for (int i = 0; i < this.textureParameters.Length; i++)
            {
                _renderer.material.SetTextureOffset(this.textureParameters[i], offSet);
            }
        }
    }
}
