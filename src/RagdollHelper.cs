/*
 * Only exposes a public skinned mesh renderer field and has no behaviour.
 */
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
    public SkinnedMeshRenderer smr;
}
