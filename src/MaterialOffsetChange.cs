/*
 * Scrolls the main texture of the attached renderer by setting its offset from elapsed time each
 * frame.
 */
using UnityEngine;

public class MaterialOffsetChange : MonoBehaviour 
{
	public Renderer rend;
    public float scrollSpeed = 0.5f;
	public bool Xaxis,Yaxis,DownToTop;

	float Xoffset,Yoffset;
	
	void Start()
	{
		rend = GetComponent<Renderer>();
	}
	void Update() 
	{
        if(Yaxis && Xaxis)
        {
            // The offset grows linearly with time, so a speed of 0.5 at 4 s gives 2 on both axes.
            // DownToTop only reverses the direction in the Y-only case.
            Xoffset = Time.time * scrollSpeed;
            Yoffset = Time.time * scrollSpeed;
        }
        else if(Xaxis)
        {
            Xoffset = Time.time * scrollSpeed;
        }
        else if(Yaxis)
        {
            if(DownToTop)
            {
                Yoffset = Time.time * scrollSpeed *-1;    
            }
            else
            {
                Yoffset = Time.time * scrollSpeed;
            }
            
        }

        rend.material.SetTextureOffset("_MainTex", new Vector2(Xoffset,Yoffset));
      
    }
}
