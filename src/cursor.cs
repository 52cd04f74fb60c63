using UnityEngine;

[System.Serializable]
public class cursor : MonoBehaviour {
	public Texture2D yourCursor;
	//The size of your cursor in pixels
	public int cursorSizeX = 16;
	public int cursorSizeY = 16;

	public virtual void Start()
	{
		//We stop the actual cursor from displaying	
		Screen.showCursor = false;
	} 

	public virtual void OnGUI()
	{
		//We draw our texture where our mouse actually is	
		GUI.DrawTexture(
		new Rect(
		Event.current.mousePosition.x-cursorSizeX/2, 
		Event.current.mousePosition.y-cursorSizeY/2,
		cursorSizeX, 
		cursorSizeY), 
		yourCursor);
	} 

	public virtual void Main() {
		
	}
}
