/*
 * Shows the selected jetpack, horn and vinly on the garage's preview vehicle. Awake loads the
 * three saved indexes from PlayerPrefs. Each OnEnable shows only the selected driver's vehicle and
 * applies all three again. The static setters save each choice to PlayerPrefs and GameManager,
 * update the preview and refresh the matching tick: 0 for jetpack, 1 for horn, 2 for vinly. For
 * all three, an index of -1 means no item is fitted.
 */
using UnityEngine;

public class CustomizationsHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. The static setters use it without a null check.
    /// </summary>
    public static CustomizationsHandler instance;

    public Transform jetpackHolder;
    public Renderer jetpackHolderRenderer;
    public Transform hornHolder;

    public GameObject[] vehicles;
    public Transform[] jetpackSlots;
    public GameObject[] jetpacks;
    public GameObject[] horns;

    public CarCustomizationApplierInGame[] customizationApplierScripts;
    public GarageSelectedCustomizationTick[] ticksHandler;

    public AudioSource customizeSound;

    public Material[] carCoverMaterials;

    int selectedDriver;
    int jetpackIndex;
    int hornIndex;
    int vinlyIndex;

    /// <summary>
    /// Maps a horn index to a HornSlots index: horn 3 goes to slot 2, and horn 12 goes to slot 3.
    /// Its 14 entries cover horns 0 to 13.
    /// </summary>
    int[] hornSlotIndexes = new int[] { 0, 1, 0, 2, 0, 1, 1, 2, 0, 0, 0, 1, 3, 2 };

    Vector3 jetpackHolderOriginalPos;
    Quaternion jetpackHolderOriginalRotation;

    string jetpackString = "selectedJetpack";
    string hornString = "selectedHorn";
    string vinlyString = "selectedVinly";

    void Awake()
    {
        instance = this;
        jetpackHolderOriginalPos = Vector3.zero;
        jetpackHolderOriginalRotation = Quaternion.identity;
        jetpackIndex = PlayerPrefs.GetInt(jetpackString, 0);
        hornIndex = PlayerPrefs.GetInt(hornString, -1);
        vinlyIndex = PlayerPrefs.GetInt(vinlyString, -1);
    }

    void OnEnable()
    {
        // The vehicle is chosen first because the three setters use selectedDriver to pick the
        // slots and the applier script.
        _HandleVehicleSelection();
        _SetJetpack(jetpackIndex);
        _SetHorn(hornIndex);
        // Applying through the setters also saves each value again and plays the customize sound
        // when effects are on.
        _SetVinly(vinlyIndex);
    }

    void _HandleVehicleSelection()
    {
        selectedDriver = GameManager.getSelectedDriver();

        foreach (GameObject g in vehicles)
        {
            g.SetActive(false);
        }

        // The same selectedDriver indexes vehicles, jetpackSlots and customizationApplierScripts,
        // so the three arrays must follow the same order.
        vehicles[selectedDriver].SetActive(true);
    }

    public static void SetJetpack(int index)
    {
        instance._SetJetpack(index);
    }

    void _SetJetpack(int index)
    {
        if (GameManager.IsSoundFxActive())
        {
            customizeSound.Play();
        }
        PlayerPrefs.SetInt(jetpackString, index);
        jetpackIndex = index;
        GameManager.setSelectedMissile(index);

        _HandleVehicleJetpacks(index);
        ticksHandler[0].UpdateTick();
    }

    public static void SetHorn(int index)
    {
        instance._SetHorn(index);
    }

    void _SetHorn(int index)
    {
        if (GameManager.IsSoundFxActive())
        {
            customizeSound.Play();
        }
        PlayerPrefs.SetInt(hornString, index);
        hornIndex = index;
        GameManager.setSelectedHorn(index);

        _HandleVehicleHorn(index);
        ticksHandler[1].UpdateTick();
    }

    public static void SetVinly(int index)
    {
        instance._SetVinly(index);
    }

    void _SetVinly(int index)
    {
        if (GameManager.IsSoundFxActive())
        {
            customizeSound.Play();
        }
        PlayerPrefs.SetInt(vinlyString, index);
        vinlyIndex = index;
        GameManager.setSelectedVinly(index);

        _HandleVehicleCover(index);
        ticksHandler[2].UpdateTick();
    }

    void _HandleVehicleJetpacks(int index)
    {
        foreach (GameObject g in jetpacks)
        {
            g.SetActive(false);
        }

        if (index == -1)
        {
            jetpackHolderRenderer.enabled = false;
        }
        else
        {
            // Moving the holder into the current vehicle's slot and resetting its transform makes
            // it follow a change of driver.
            jetpackHolder.parent = jetpackSlots[selectedDriver];
            jetpackHolder.localPosition = Vector3.zero;
            jetpackHolder.localScale = Vector3.one;
            jetpackHolder.transform.localPosition = jetpackHolderOriginalPos;
            jetpackHolder.transform.localRotation = jetpackHolderOriginalRotation;
            _UniqueTransformByJetpack(index);
            jetpacks[index].SetActive(true);
        }
    }

    /// <summary>
    /// Jetpack 5 hides the holder renderer and, for driver 2 only, uses a fixed offset pose. Every
    /// other jetpack shows the holder renderer.
    /// </summary>
    void _UniqueTransformByJetpack(int index)
    {
        if (index == 5)
        {
            if (selectedDriver == 2)
            {
                jetpackHolder.transform.localPosition = new Vector3(-0.01599665f, -0.008808507f, -0.3831083f);
                jetpackHolder.transform.localRotation = Quaternion.Euler(new Vector3(356.1649f, 0, 0));
            }
            jetpackHolderRenderer.enabled = false;
        }
        else
        {
            jetpackHolderRenderer.enabled = true;
        }
    }

    void _HandleVehicleHorn(int index)
    {
        if (index != -1)
        {
            // hornSlotIndexes picks the slot, and the horn index is passed on for the applier's
            // per-horn adjustments.
            customizationApplierScripts[selectedDriver].SetHorn(horns[index], hornSlotIndexes[index], index);
        }
        else
        {
            customizationApplierScripts[selectedDriver].SetHorn(-1);
        }
    }


    void _HandleVehicleCover(int index)
    {

        if (index != -1)
        {
            customizationApplierScripts[selectedDriver].SetVinly(carCoverMaterials[index]);
        }
        else
        {
            customizationApplierScripts[selectedDriver].SetVinly(-1);
        }
    }
}
