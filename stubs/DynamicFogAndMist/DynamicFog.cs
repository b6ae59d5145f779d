// Stand-in for the fog renderer asset (nothing is drawn) and its demo's Game: they keep what they are told,
// the preset, the fog-of-war boundary and cleared spots, and the score.
using System.Collections.Generic;
using UnityEngine;

namespace DynamicFogAndMist
{
    public enum FOG_TYPE
    {
        DesktopFogWithSkyHaze,
        MobileFogWithSkyHaze,
        MobileFogOnlyGround,
        DesktopFogPlusWithSkyHaze,
        MobileFogSimple,
        MobileFogBasic,
        MobileFogOrthogonal,
        DesktopFogPlusOrthogonal
    }

    public class DynamicFog : MonoBehaviour
    {
        public FOG_PRESET preset = FOG_PRESET.Mist;
    }

    public class DynamicFogOfWar : MonoBehaviour
    {
        public static DynamicFogOfWar instance;
        public Vector3 boundary_center, boundary_size;
        public readonly List<(Vector3 at, float radius, float alpha)> alpha_spots = new List<(Vector3, float, float)>();
        void Awake() { instance = this; }
        public void SetFogOfWarTerrainBoundary(Terrain terrain, float border)
        {
            Vector3 size = terrain.terrainData.size;
            boundary_size = new Vector3(size.x + border * 2, 0, size.z + border * 2);
            boundary_center = terrain.transform.position + new Vector3(size.x / 2, 0, size.z / 2);
        }
        public void SetFogOfWarAlpha(Vector3 at, float radius, float alpha) => alpha_spots.Add((at, radius, alpha));
    }

    public class Game : MonoBehaviour
    {
        public static Game instance;
        public int score;
        void Awake() { instance = this; }
        public void AnnotateScore(int points) => score += points;
    }
}
