/*
 * Scrolls a material's texture offset each frame and grows the object's local scale toward a
 * limit, tiling the texture to match the size. Update runs both steps until ClampGrowthVector
 * finds the scale equal to growthBorders, and after that the texture stops scrolling too.
 */
using UnityEngine;

public class MoveTileTexture : MonoBehaviour
{
    public float textureMoveSpeed = 5.0f;
    public Vector2 textureMoveDirection = new Vector2(1.0f, 1.0f);

    public Vector3 growthVector = new Vector3(1, 0, 1);
    public Vector3 growthBorders = new Vector3(10, 2, 10);

    public Transform currentTransform;
    public Material currentMaterial;
    public bool growthComplete;

    private Vector2 newTextureOffset = Vector2.zero;
    private Vector2 newTextureScale = Vector2.zero;

    private Vector3 vectorToClamp;

    void Start()
    {
        //store transform and material
        currentTransform = transform;
        // Reading .material gives this renderer its own material instance, so the offset and scale
        // changes affect only this object.
        currentMaterial = GetComponent<Renderer>().material;
    }

    void Update()
    {
        if (growthComplete != true)
        {
            MoveAndTileTexture();
            LavaGrow();
        }
    }

    void MoveAndTileTexture()
    {
        //Calculate where the UV should move to
        newTextureOffset.x += textureMoveDirection.x * textureMoveSpeed * Time.deltaTime;
        newTextureOffset.y += textureMoveDirection.y * textureMoveSpeed * Time.deltaTime;

        // Tiling follows the x and z scale, so the texture repeats per unit of size instead of
        // stretching as the object grows.
        newTextureScale.x = currentTransform.localScale.x;
        newTextureScale.y = currentTransform.localScale.z;

        //apply offset and scale to current texture material
        currentMaterial.mainTextureOffset = newTextureOffset;
        currentMaterial.mainTextureScale = newTextureScale;
    }

    void LavaGrow()
    {
        //add growth vector every frame from current sclae
        currentTransform.localScale += growthVector * textureMoveSpeed * Time.deltaTime*2.0f;

        ClampGrowthVector();
    }

    void ClampGrowthVector()
    {
        //clamp lava scaling
        vectorToClamp = currentTransform.localScale;
        vectorToClamp.x = Mathf.Clamp(vectorToClamp.x, 0, growthBorders.x);
        vectorToClamp.y = Mathf.Clamp(vectorToClamp.y, 0, growthBorders.y);
        vectorToClamp.z = Mathf.Clamp(vectorToClamp.z, 0, growthBorders.z);
        currentTransform.localScale = vectorToClamp;

        // The comparison covers all three axes, so growth is marked complete only once x, y and z
        // each sit at their border.
        if (currentTransform.localScale == growthBorders)
            growthComplete = true;
    }
}
