/*
 * Holds serializable settings for one effect: a time in seconds, an effect object with its
 * position, rotation and scale, and sorting values.
 */
using UnityEngine;

[System.Serializable]
public class EffectData
{
    public float m_fTimeSec;
    public GameObject m_goEffect;

    public Vector3 m_goPos = new Vector3(0f, 0f, 0f);
    public Vector3 m_goRotation = new Vector3(0f, 0f, 0f);
    public Vector3 m_goScale = new Vector3(1f, 1f, 1f);

    public int m_SortingLayerID = 0;
    public int m_SortingOrder = 0;

    /// <summary>
    /// The three foldout flags store only an open or closed state.
    /// </summary>
    public bool m_bFoldoutOpen = true;
    public bool m_bTransformFoldout = true;
    public bool m_bSortingFoldout = true;
}
