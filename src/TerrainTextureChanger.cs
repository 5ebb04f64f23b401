/*
 * Repaints the whole terrain by moving splat-map weight from one texture layer into another. In
 * Update, the P, O, J and N keys each fold three layers into one target (3, 0, 2 and 1). Space and
 * releasing C move a single layer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TerrainTextureChanger : MonoBehaviour {

	public Terrain terrain;
	public GameObject hills;
	public GameObject desirt;
	public GameObject snow;
	public GameObject jungle;
	int Qid;
    void Start()
    {
		Qid = PlayerPrefs.GetInt("Quest");
    }
    void Update()
	{

       print("s");
		if (Input.GetKey(KeyCode.P))
		{
			print("ssdd");
			// GetKey fires every frame while the key is held. After the first frame the source
			// layers are zero, so repeats add nothing.
			UpdateTerrainTexture(terrain.terrainData, 0, 3);
			UpdateTerrainTexture(terrain.terrainData, 1, 3);
			UpdateTerrainTexture(terrain.terrainData, 2, 3);

		}
		if (Input.GetKey(KeyCode.O))
		{
			print("ssdd");
			UpdateTerrainTexture(terrain.terrainData, 3, 0);
						UpdateTerrainTexture(terrain.terrainData, 1, 0);
			UpdateTerrainTexture(terrain.terrainData, 2, 0);

		}
		if (Input.GetKey(KeyCode.J))
		{
			print("ssdd");
		     UpdateTerrainTexture(terrain.terrainData, 0, 2);
			  UpdateTerrainTexture(terrain.terrainData, 1, 2);
			   UpdateTerrainTexture(terrain.terrainData, 3, 2);

		}
		if (Input.GetKey(KeyCode.N))
		{
			
				print("ssdd");
			     UpdateTerrainTexture(terrain.terrainData, 2, 1);
			       UpdateTerrainTexture(terrain.terrainData, 0, 1);
				   UpdateTerrainTexture(terrain.terrainData, 3, 1);
			
		}

		if (Input.GetKeyDown(KeyCode.Space))
		{
			print("ssdd");
			UpdateTerrainTexture(terrain.terrainData, 0, 3);
		}
		
		if (Input.GetKeyUp(KeyCode.C))
		{
			
			UpdateTerrainTexture(terrain.terrainData, 3, 0);
		}
	}
    private static void UpdateTerrainTexture(TerrainData terrainData,int textureNumberFrom, int textureNumberTo) {
       
        // The full alphamap is read at once. Both texture numbers must be valid layer indices, or
        // the array access throws.
        float[,,] alphamaps = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);

        for (int i=0; i<terrainData.alphamapWidth; i++) {
            for (int j=0; j<terrainData.alphamapHeight; j++) {
                // Moving the whole weight keeps each sample's total unchanged. For example,
                // weights 0.6 (from) and 0.3 (to) become 0 and 0.9.
                alphamaps[i,j,textureNumberTo] += alphamaps[i,j,textureNumberFrom];
                alphamaps[i,j,textureNumberFrom] = 0;
            }
        }

        // The edited array is written back from the origin, which replaces the entire alphamap.
        terrainData.SetAlphamaps(0, 0, alphamaps);
    }

		void greenToSnow(){
			UpdateTerrainTexture(terrain.terrainData,0,1);
		}

		void desertToGreen(){
			UpdateTerrainTexture(terrain.terrainData,2,0);
		}
		void greenToDesert(){
			UpdateTerrainTexture(terrain.terrainData,0,2);
		}
		void desertToSnow(){
			UpdateTerrainTexture(terrain.terrainData,2,1);
		}
		void SnowToGreen(){
			UpdateTerrainTexture(terrain.terrainData,1,0);
		}
		void SnowTODesert(){
			UpdateTerrainTexture(terrain.terrainData,1,2);
		}

}
