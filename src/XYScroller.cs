using UnityEngine;
using System.Collections;

//add this to a mesh. 
//Sheet must be square.
//Change tilesX and tilesY in inspector panel to match number of tiles in sheet. 
//Change 'cycleTime' in inspector .
//Can be used as static mesh with loop. ie space plane.
//Can also be used abold effect meshes. ie fire.
public class XYScroller : MonoBehaviour{
    
	public int tilesX; //8 cols
    public int tilesY; //8 rows
    public int totalTiles; //64 tiles
    
    //Change in inspector, tweek here. 
    //Time it takes to run thru all tiles/frames, 
    //then resets.
    public float cycleTime;
    
  	private float incX = 0 ;
    private float incY = 0 ;
    
    private float stepPause;
    
    void Start(){
		SetupInitial();	
    }    
    
    private void SetupInitial(){
        incX = (1.0f/tilesX) ;
        incY = (1.0f/tilesY) ;
    
        // One step fewer than tiles because the first tile shows at once; 64 tiles over 6.3 s
        // gives 0.1 s steps.
        stepPause = cycleTime / (totalTiles-1);
        
		Vector2 size = renderer.sharedMaterial.mainTextureScale;
		size.x = incX;
		size.y = incY;
		
		// sharedMaterial is shared, so every renderer using this material scrolls together.
		renderer.sharedMaterial.mainTextureScale = size;
      
        Vector2 offset = renderer.sharedMaterial.mainTextureOffset;
        offset.x = 0; 
        // UV origin is bottom-left, so 1 - incY selects the top row; 8 rows gives 0.875.
        offset.y = 1.0f - incY;
        renderer.sharedMaterial.mainTextureOffset =( offset );
    }
        
    IEnumerator Increment(){
 		int tCount = 1;
 		while(enabled)
        { 
            //pause if game paused
            if ( Time.timeScale == 0)
            {
                // WaitForSeconds uses scaled time, so poll each frame while paused.
                yield return 0 ;
                continue ;
            }

        	yield return new WaitForSeconds(stepPause) ;
			
			Vector2 dis = renderer.sharedMaterial.mainTextureOffset;

			dis.x += incX; //next column
			
			tCount++;
          	if (dis.x >= 1.0f)
            {
               dis.x = 0;
               dis.y -= incY;  //next row
               
               if (dis.y < 0)
               {
                 	dis.x = 0;
                 	dis.y = 1.0f - incY ;
               }
           	}

			if (tCount > totalTiles)  break ; //end
			renderer.sharedMaterial.mainTextureOffset = dis; //bump		
        }   
		SetupInitial();
    }

	public  void Reset(){
			SetupInitial();
			// Each call starts another Increment alongside any still running.
			StartCoroutine(Increment());
	}
        //Attach this script as a parent object of a Plane. Note that the order of tiles is left-to-right, then top-to-bottom; and the origin on the texture ('0,0') is in the upper-left
}
