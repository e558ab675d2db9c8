using UnityEngine;

public class MoveOffSet : MonoBehaviour
{

    private Material currentMaterial;

    public float speed;

    private float offset;

    // Start is called before the first frame update
    void Start()
    {
        // Reading .material gives this renderer its own material instance, so the scrolling
        // changes only this object.
        currentMaterial = GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        // Grows per frame, not per second. At 60 fps the offset rises 0.06 each second before it
        // is multiplied by speed.
        offset += 0.001f;
        currentMaterial.SetTextureOffset("_MainTex", new Vector2(offset * speed, 0));
    }
}
