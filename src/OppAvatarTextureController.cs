/*
 * Sets up the opponent's avatar meshes each time the object is enabled, using the choices stored
 * in RivalProfile. Female opponents get hair chosen by gender ID and one of three pant meshes.
 * Male opponents get hair, shoes, pants and top, each chosen by a 1-based index into the male gear
 * lists.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gear;

public class OppAvatarTextureController : MonoBehaviour {

	public Transform[] _hairmesh;
	public Transform[] _shoemesh;
	public Transform[] _pantsMesh;
	public Transform[] _Tshirtmesh;


	void OnEnable()
	{
		if (DailyBonusPrefabScript.instance.GetCurrentOppSelectedGender() == GenderType.FEMALE)
		{
			SetFemalePantMesh (RivalProfile.instance.currentSelectedPantsMesh);
			// Hair follows the gender ID: 5 shows hair 1, 6 shows hair 2, and any other value
			// shows hair 0.
			for (int i = 0; i < _hairmesh.Length; i++)
			{
				_hairmesh[i].SetActive(false);
                if(RivalProfile.instance.currentSelectedGenderID == 5)
                {
                    _hairmesh[1].SetActive(true);
                }
                else if(RivalProfile.instance.currentSelectedGenderID == 6)
                {
                    _hairmesh[2].SetActive(true);
                }
                else
                {
                    _hairmesh[0].SetActive(true);
                }
			}
		}
		else
		{
			for (int i = 0; i < _hairmesh.Length; i++)
			{
				_hairmesh[i].SetActive(false);
				// currentSelectedhairMesh is 1-based, so a value of 1 shows _hairmesh[0].
				_hairmesh[RivalProfile.instance.currentSelectedhairMesh-1].SetActive(true);
			}
			SetMaleShoesMesh(RivalProfile.instance.currentSelectedShoeMesh);
			SetMalePantMesh (RivalProfile.instance.currentSelectedPantsMesh);
			SetMaleTshirtMesh (RivalProfile.instance.currentSelectedtshirtMesh);
		}
	}
	/// <summary>
	/// An in-range top of sleeves type shows mesh 0 and any other type shows mesh 1; an index past
	/// the list falls back to mesh 0. Example: with 3 tops, selection 4 gives index 3, which is not
	/// below 3, so mesh 0 is shown.
	/// </summary>
	private void SetMaleTshirtMesh(int selectedTshirt)
	{
		if (selectedTshirt - 1 < ClassReferencesData.instance.gearData.maleData.top.Count) {			
			if (ClassReferencesData.instance.gearData.maleData.top [selectedTshirt - 1].ClothCurrentType == ClothType.SleevesShirt) {
				_Tshirtmesh [0].SetActive (true);
				_Tshirtmesh [1].SetActive (false);
			} else {
				_Tshirtmesh [0].SetActive (false);
				_Tshirtmesh [1].SetActive (true);
			}
		} else {
			_Tshirtmesh [0].SetActive (true);
			_Tshirtmesh [1].SetActive (false);
		}
	}

	/// <summary>
	/// Shoes follow the same rule: Male_Shoes1 shows mesh 0, other types show mesh 1, and
	/// out-of-range selections show mesh 0.
	/// </summary>
	private void SetMaleShoesMesh(int selectedShoes)
	{
		if (selectedShoes - 1 < ClassReferencesData.instance.gearData.maleData.shoes.Count) {
			if (ClassReferencesData.instance.gearData.maleData.shoes [selectedShoes - 1].ClothCurrentType == ClothType.Male_Shoes1) {
				_shoemesh [0].SetActive (true);
				_shoemesh [1].SetActive (false);
			} else {
				_shoemesh [0].SetActive (false);
				_shoemesh [1].SetActive (true);
			}
		} else {
			_shoemesh [0].SetActive (true);
			_shoemesh [1].SetActive (false);
		}
	}

	/// <summary>
	/// Pants follow the same rule: simple jeans show mesh 0, other types show mesh 1, and
	/// out-of-range selections show mesh 0.
	/// </summary>
	private void SetMalePantMesh(int selectedPant)
	{
		if (selectedPant - 1 < ClassReferencesData.instance.gearData.maleData.bottom.Count) {
			if (ClassReferencesData.instance.gearData.maleData.bottom [selectedPant - 1].ClothCurrentType == ClothType.MaleSimple_Jeans) {
				_pantsMesh [0].SetActive (true);
				_pantsMesh [1].SetActive (false);
			} else {
				_pantsMesh [0].SetActive (false);
				_pantsMesh [1].SetActive (true);
			}
		} else {
			_pantsMesh [0].SetActive (true);
			_pantsMesh [1].SetActive (false);
		}
	}

	/// <summary>
	/// Maps the 1-based female bottom to one of three meshes: short jeans show mesh 0, simple jeans
	/// mesh 1 and anything else mesh 2.
	/// </summary>
	private void SetFemalePantMesh(int selectedPant)
	{
		if (ClassReferencesData.instance.gearData.femaleData.bottom [selectedPant - 1].ClothCurrentType == ClothType.FemaleShort_Jeans) {
			_pantsMesh [0].SetActive (true);
			_pantsMesh [1].SetActive (false);
			_pantsMesh [2].SetActive (false);
		} else if (ClassReferencesData.instance.gearData.femaleData.bottom [selectedPant - 1].ClothCurrentType == ClothType.FemaleSimple_Jeans) {
			_pantsMesh [0].SetActive (false);
			_pantsMesh [1].SetActive (true);
			_pantsMesh [2].SetActive (false);
		} else {
			_pantsMesh [0].SetActive (false);
			_pantsMesh [1].SetActive (false);
			_pantsMesh [2].SetActive (true);
		}
	}
}
