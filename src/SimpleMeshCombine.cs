/*
 * Holds only serialized settings: source objects, a result object, a mesh name and three flags.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Simple Mesh Combine")]
public class SimpleMeshCombine : MonoBehaviour {
 
 public GameObject[] combinedGameOjects;
 
 public GameObject combined;  
       
 public String meshName = "Combined_Meshes";
 
 public bool _advanced;
 public bool _savedPrefab;
 public bool _generateLightmapUV;

 
}
