using UnityEngine;

public class LabSelect : MonoBehaviour
{
    public static LabSelect Instance;

    // The selected lab item, which a shot's reward goes to.
    public int itemIndex;

    void Awake()
    {
        Instance = this;
    }
}
