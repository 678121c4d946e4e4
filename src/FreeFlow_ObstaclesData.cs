/*
 * Pools obstacle planes that share one texture. On first use, Cache builds an inactive template
 * plane with an Unlit/Transparent material showing that texture. GetObstacle returns the first
 * inactive pooled copy or clones the template. DeactivateAllObstacles returns every copy to the
 * pool by hiding it.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIDALIN;

[System.Serializable]
public class FreeFlow_ObstaclesData {
	public Texture2D texture;
	GameObject baseObstacle;
	Material m_Material;
	
	List<GameObject> m_objPool = new List<GameObject> ();
	
	public void Cache() {
		if(baseObstacle == null) {
			baseObstacle = GameObject.CreatePrimitive(PrimitiveType.Plane); 
			GameObject.Destroy(baseObstacle.GetComponent<Collider>());
			baseObstacle.name = "BaseObstacle_" + texture.name;
			baseObstacle.SetActive(false);
			baseObstacle.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup; 
			m_Material = new Material(Shader.Find("Unlit/Transparent"));
			m_Material.mainTexture = texture;
			baseObstacle.GetComponent<Renderer>().sharedMaterial = m_Material;
			baseObstacle.transform.PixelPerfectQuad(1);	
		}
	}

	public GameObject GetObstacle() {
		Cache();
		for(int i = 0; i < m_objPool.Count; i++) {
			// An inactive copy counts as free; reuse keeps its last position and scale, which
			// SetObstacle sets again on each use.
			if(!m_objPool[i].activeInHierarchy) {
				m_objPool[i].SetActive(true);
				return m_objPool[i];
			}
		}
		
		GameObject newObject = GameObject.Instantiate(baseObstacle) as GameObject; 
		newObject.name = baseObstacle.name + "_Created";
		m_objPool.Add(newObject);
		newObject.SetActive(true);
		return newObject;
	}
	
	public void DeactivateAllObstacles() {
		for(int i = 0; i < m_objPool.Count; i++) {
			m_objPool[i].SetActive(false);
		}
	}
}
