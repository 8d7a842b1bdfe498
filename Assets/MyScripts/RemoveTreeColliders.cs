/*
 * Strips physics colliders from every tree type on every terrain in the scene when play starts.
 * For each terrain's tree prototypes it instantiates a deactivated copy of the prefab, deletes all
 * colliders in that copy, and builds a new prototype from it. The terrain's prototype list is then
 * replaced with these copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class RemoveTreeColliders : MonoBehaviour
{
    void Start()
    {
        Terrain[] terrains = FindObjectsOfType<Terrain>();
        foreach (Terrain terrain in terrains)
        {
            TerrainData terrainData = terrain.terrainData;
            TreePrototype[] treePrototypes = terrainData.treePrototypes;
            List<TreePrototype> newTreePrototypes = new List<TreePrototype>();

            for (int i = 0; i < treePrototypes.Length; i++)
            {
                GameObject originalPrefab = treePrototypes[i].prefab;
                // The copy is a scene object, so the original prefab asset keeps its colliders.
                GameObject prefabCopy = Instantiate(originalPrefab);

                Collider[] colliders = prefabCopy.GetComponentsInChildren<Collider>();
                foreach (Collider col in colliders)
                {
                    // DestroyImmediate removes the collider now, whereas Destroy would wait until
                    // the end of the frame.
                    DestroyImmediate(col);
                }
                // Hidden so the copy is not drawn at the scene origin; it serves only as the
                // terrain's template.
                prefabCopy.SetActive(false);

                prefabCopy.name = originalPrefab.name + "_NoCollider";

                // Only the prefab and bendFactor carry over to the new prototype.
                TreePrototype newTree = new TreePrototype
                {
                    prefab = prefabCopy,
                    bendFactor = treePrototypes[i].bendFactor
                };

                newTreePrototypes.Add(newTree);
            }

            // The treePrototypes getter returns an array, so the new list has to be assigned back
            // for the terrain to use it.
            terrainData.treePrototypes = newTreePrototypes.ToArray();
            Debug.Log("Updated tree prototypes for terrain: " + terrain.name + " (no colliders).");
        }
    }
}
