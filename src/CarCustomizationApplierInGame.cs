/*
 * Applies horn and vinly choices to one vehicle model. A horn prefab is cloned into one of the
 * horn slots, replacing any earlier clone, and a material is put on the vinly renderer. The int
 * overloads act only on index -1: it removes the horn or hides the vinly.
 */
using UnityEngine;

public class CarCustomizationApplierInGame : MonoBehaviour
{
    public Transform[] HornSlots;
    public Renderer VinlyRenderer;


    GameObject clonedHorn;

    public void SetHorn(GameObject g, int slotIndex,int hornIndex)
    {
        if (clonedHorn)
        {
            Destroy(clonedHorn);
        }
        // The clone is parented to the slot and its local transform is reset, so it sits exactly
        // on the slot whatever the prefab's own pose.
        clonedHorn = Instantiate(g, transform.position, transform.rotation) as GameObject;
        clonedHorn.transform.parent = HornSlots[slotIndex];
        clonedHorn.transform.localPosition = Vector3.zero;
        clonedHorn.transform.localRotation = Quaternion.identity;
        clonedHorn.transform.localScale = Vector3.one;

        clonedHorn.layer = 5;
        // Horns 8 and 5 are adjusted after that reset: horn 8 moves back 0.2 along local z, and
        // horn 5 is scaled to 1.4.
        if (hornIndex == 8)
        {
            clonedHorn.transform.localPosition -= new Vector3(0, 0, 0.2f);
        }
        else if (hornIndex == 5)
        {
            clonedHorn.transform.localScale = Vector3.one * 1.4f;
        }
    }

    public void SetHorn(int hornIndex)
    {
        if (hornIndex == -1)
        {
            if (clonedHorn)
            {
                Destroy(clonedHorn);
            }
        }
    }

    public void SetVinly(Material m)
    {
        VinlyRenderer.enabled = true;
        VinlyRenderer.material = m;
    }

    public void DisableRenderer()
    {
        VinlyRenderer.enabled = false;
    }
    public void SetVinly(int vinlyIndex)
    {
        if (vinlyIndex == -1)
        {
            VinlyRenderer.enabled = false;
        }
    }


}
