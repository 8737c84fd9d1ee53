/*
 * Scrolls the material's texture horizontally at speed, deriving the offset each frame from
 * elapsed time and wrapping it at 1.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour {

    public float speed;
    Renderer myRenderer;

    float offset;

    void Awake() {
        myRenderer = GetComponent<Renderer>();
    }

    void Update () {
        myRenderer.material.mainTextureOffset = new Vector2(Time.time * speed % 1, 0);
    }
}
