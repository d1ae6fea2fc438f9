/*
 * On application quit, puts shared game assets back to defaults: pin bounciness, the user's and
 * the opponent's balls, and the main texture of each male, female and opponent outfit material.
 * Awake keeps this object alive across scene loads, so it is still present at quit whatever scene
 * is open.
 */
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;

public class SetToDefault : MonoBehaviour
{
    #region Variables
    [Header("User tshirt material")]
    public Material Male_tshirt_Material;
    [Header("User pants material")]
    public Material Male_pants_Material;
    [Header("User shoes material")]
    public Material Male_shoes_Material;
    [Header("User body material")]
    public Material Male_body_Material;
    [Header("User hair material")]
    public Material Male_hair_Material;

    [Header("Female material")]
    public Material Female_tshirt_Material;
    public Material Female_pants_Material;
    public Material Female_shoes_Material;
    public Material Female_body_Material;
    public Material Female_hair_Material;

    /// <summary>
    /// The opponent materials have no textures of their own; OnApplicationQuit gives them the male
    /// textures.
    /// </summary>
    [Header("Opponent Male material")]
    public Material opp_tshirt_Material;
    public Material opp_pants_Material;
    public Material opp_shoes_Material;
    public Material opp_body_Material;
    public Material opp_hair_Material;

    [Header("All Male textures")]
    public Texture Male_tshirt_Texture;
    public Texture Male_pants_Texture;
    public Texture Male_shoes_Texture;
    public Texture Male_body_Texture;
    public Texture Male_hair_Texture;

    [Header("All Female textures")]
    public Texture Female_tshirt_Texture;
    public Texture Female_pants_Texture;
    public Texture Female_shoes_Texture;
    public Texture Female_body_Texture;
    public Texture Female_hair_Texture;
    #endregion

    #region Unity Delegates
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnApplicationQuit()
    {
        // Pin bounciness is reset to the fixed value 0.5.
        ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.pinPhysicsMaterial.bounciness = 0.5f;
        BallCustom.instance.SetDefaultBallForUser();
        BallCustom.instance.SetDefaultBallForOpponent();

        // Each material gets the texture from its matching inspector field; a field left null
        // leaves that material with no main texture.
        Male_tshirt_Material.mainTexture = Male_tshirt_Texture;
        Male_pants_Material.mainTexture = Male_pants_Texture;
        Male_shoes_Material.mainTexture = Male_shoes_Texture;
        Male_body_Material.mainTexture = Male_body_Texture;
        Male_hair_Material.mainTexture = Male_hair_Texture;

        Female_tshirt_Material.mainTexture = Female_tshirt_Texture;
        Female_pants_Material.mainTexture = Female_pants_Texture;
        Female_shoes_Material.mainTexture = Female_shoes_Texture;
        Female_body_Material.mainTexture = Female_body_Texture;
        Female_hair_Material.mainTexture = Female_hair_Texture;

        opp_tshirt_Material.mainTexture = Male_tshirt_Texture;
        opp_pants_Material.mainTexture = Male_pants_Texture;
        opp_shoes_Material.mainTexture = Male_shoes_Texture;
        opp_body_Material.mainTexture = Male_body_Texture;
        opp_hair_Material.mainTexture = Male_hair_Texture;
    }
    #endregion
}
