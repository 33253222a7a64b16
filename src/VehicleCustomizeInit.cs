/*
 * Applies the saved horn and vinly material to the selected driver's vehicle. Awake reads the
 * driver and both saved indices, which default to 0. Start passes them to that driver's
 * CarCustomizationApplierInGame. A stored -1 skips the horn, and for the vinly it disables the
 * renderer instead.
 */
using UnityEngine;

public class VehicleCustomizeInit : MonoBehaviour {

	public CarCustomizationApplierInGame[] customizationApplierScripts;
	public GameObject[] horns;
	public Material[] carCoverMaterials;
	private int selectedDriver;
	private int hornIndex;
	private int vinlyIndex;
	
	private string hornString = "selectedHorn";
	private string vinlyString = "selectedVinly";

	/// <summary>
	/// Indexed by horn index, so it needs an entry for each horn; horn 3, for example, uses slot 2.
	/// </summary>
	private int[] hornSlotIndexes = new int[]{0,1,0,2,0,1,1,2,0,0,0,1,3,2};
	void Awake () {
		selectedDriver = GameManager.getSelectedDriver();
		hornIndex = PlayerPrefs.GetInt(hornString,0);
		vinlyIndex = PlayerPrefs.GetInt(vinlyString,0);
	
	}

	void Start () {
		if(hornIndex != -1)
		{
			customizationApplierScripts[selectedDriver].SetHorn(horns[hornIndex],hornSlotIndexes[hornIndex],hornIndex);
		}
		if(vinlyIndex != -1)
		{
			customizationApplierScripts[selectedDriver].SetVinly(carCoverMaterials[vinlyIndex]);
		}
		else
		{
			customizationApplierScripts[selectedDriver].DisableRenderer();
		}
	}
}
