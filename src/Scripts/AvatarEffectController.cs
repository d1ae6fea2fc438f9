using UnityEngine;

/// <summary>
/// On an avatar shown as the opponent: the opponent's outfit and ball materials (those RivalProfile textures with the
/// rival's gear) that AvatarUIController puts on the avatar, and the three effects shown with it while it is enabled.
/// </summary>
public class AvatarEffectController : MonoBehaviour
{
    public Material tshirt;
    public Material pants;
    public Material shoes;
    public Material body;
    public Material hair;
    public Material hair_2;
    public Material ball;

    public Transform _particle_effect1st;
    public Transform _particle_effect2nd;
    public Transform _particle_effect3rd;

    void Awake()
    {
        RivalProfile rival = RivalProfile.instance;
        if (rival == null)
        {
            return;
        }
        tshirt = rival.tshirtMaterial ? rival.tshirtMaterial : tshirt;
        pants = rival.pantMaterial ? rival.pantMaterial : pants;
        shoes = rival.shoeMaterial ? rival.shoeMaterial : shoes;
        body = rival.bodyMaterial ? rival.bodyMaterial : body;
        hair = rival.hairmaterial ? rival.hairmaterial : hair;
        hair_2 = rival.hairmaterial2 ? rival.hairmaterial2 : hair_2;
        ball = rival.ballMaterial ? rival.ballMaterial : ball;
    }

    void Update()
    {
        ShowEffects(true);
    }

    void OnDisable()
    {
        ShowEffects(false);
    }

    void ShowEffects(bool show)
    {
        foreach (Transform effect in new[] { _particle_effect1st, _particle_effect2nd, _particle_effect3rd })
        {
            if (effect != null && effect.gameObject.activeSelf != show)
            {
                effect.gameObject.SetActive(show);
            }
        }
    }
}
