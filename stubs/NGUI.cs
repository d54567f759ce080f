// Stand-in for the NGUI widgets, not NGUI: only the values that the game's scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UI2DSprite : MonoBehaviour
{
    public float fillAmount;
}
