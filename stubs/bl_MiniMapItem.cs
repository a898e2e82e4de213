// Stand-in for the minimap plug-in's item: no map is drawn; destroying the item removes it.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        Destroy(this);
    }
}
