// Small working replacements for the Unity assets the scripts use: UFPS (vp_*), Energy Bar Toolkit
// (EnergyBar, EnergyBarToolkit) and Realistic Car Controller (RCC_Camera). Only the members the
// game's scripts call.
using UnityEngine;

/// <summary>UFPS: an object that takes damage, sent as Unity's "Damage" message. The game's enemy
/// overrides what a hit and a death do.</summary>
public class vp_DamageHandler : MonoBehaviour
{
    public AudioClip DeathSound;
    protected AudioSource m_Audio;

    protected virtual void Awake()
    {
        m_Audio = GetComponent<AudioSource>();
    }

    public virtual void Damage(vp_DamageInfo damageInfo) { }

    public virtual void Die() { }
}

public class vp_DamageInfo
{
    public float Damage;
    public vp_DamageInfo(float damage) { Damage = damage; }
}

public static class vp_Utility
{
    public static bool IsActive(GameObject obj) => obj.activeInHierarchy;
}

/// <summary>UFPS: tells bullets what surface they hit.</summary>
public class vp_SurfaceIdentifier : MonoBehaviour { }

/// <summary>UFPS: the player's weapons; StartWeapon is wielded when the player starts.</summary>
public class vp_FPWeaponHandler : MonoBehaviour
{
    public int StartWeapon;
    void Start() => Debug.Log("Weapon " + StartWeapon + " wielded");
}

public class vp_FPPlayerEventHandler : MonoBehaviour { }

/// <summary>Energy Bar Toolkit: a bar's value between 0 and valueMax.</summary>
public class EnergyBar : MonoBehaviour
{
    public int valueMax = 100;
    public int valueCurrent = 100;
}

/// <summary>Realistic Car Controller: the car camera.</summary>
public class RCC_Camera : MonoBehaviour { }

namespace EnergyBarToolkit
{
    public class EnergyBarUGUIBase : MonoBehaviour { }

    /// <summary>Spawns its bar prefab when it wakes; instance is that bar.</summary>
    public class EnergyBarSpawnerUGUI : MonoBehaviour
    {
        public EnergyBarUGUIBase barPrefab;
        public EnergyBarUGUIBase instance;

        void Awake()
        {
            instance = Instantiate(barPrefab.gameObject).GetComponent<EnergyBarUGUIBase>();
        }
    }
}
