/*
 * Cross-fades one arena background image into another when the arena selection moves left or
 * right. MoveLeft and MoveRight store the new and previous arena indices, hide every other
 * background, reset both fade counters and choose the shared backdrop texture by index parity.
 * Update then changes the alpha values by fadingSpeed each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaBgController : MonoBehaviour {

	public RawImage BgTexture;
	public  Texture blueTexture;
	public  Texture pinkTexture;
	public Image[] particularAreanBg;

	bool moveLeft;
	bool moveRight;
	int currentId;
	int previouId;
	public float fadingSpeed;
	float fadeOut;
	float fadeIn;
	
	public void MoveLeft(int currentArenaId, int previouArenaId)
	{
		currentId = currentArenaId;
		previouId = previouArenaId;
		FadeAll ();
		fadeIn = 0;
		fadeOut = 0;
		moveLeft = true;
		moveRight = false;

		// Even indices use the blue backdrop and odd indices use the pink one, so index 3 gives
		// pink.
		if(currentId%2==0)
		{
			BgTexture.texture = blueTexture;
			BgTexture.color = new Color (1, 1, 1, 0);
		}
		else
		{
			BgTexture.texture = pinkTexture;
			BgTexture.color = new Color (1, 1, 1, 0);
		}
	}

	public void MoveRight(int currentArenaId, int previouArenaId)
	{
		currentId = currentArenaId;
		previouId = previouArenaId;
		FadeAll ();
		fadeIn = 0;
		fadeOut = 0;
		moveRight = true;
		moveLeft = false;

		if(currentId%2==0)
		{
			BgTexture.texture = blueTexture;
		 
		}
		else
		{
			BgTexture.texture = pinkTexture;
		}
	}

	/// <summary>
	/// The current and previous backgrounds are left alone so they can cross-fade.
	/// </summary>
	void FadeAll()
	{
		for (int i = 0; i < particularAreanBg.Length; i++) {
			if (i != currentId && i != previouId) {
				particularAreanBg [i].color = new Color (1, 1, 1, 0);
			}
		}
	}
	 
	 
	void Update () {

		if (moveLeft) {
			// With fadingSpeed 0.05, fadeIn passes 1 after roughly 20 frames, and then this block
			// stops.
			if (fadeIn <= 1) {
				fadeIn += fadingSpeed;
				try{
				particularAreanBg [currentId].color = new Color (1, 1, 1, fadeIn);
				BgTexture.color = new Color (1, 1, 1, fadeIn);
				}
				catch(System.Exception e)
				{
					// An index outside particularAreanBg throws before the backdrop line runs, so
					// the backdrop falls back to opaque blue.
					BgTexture.texture = blueTexture;
					BgTexture.color = new Color (1, 1, 1, 1);
				}
			}
			// fadeOut starts at 0, so this block runs only on the first frame and pushes the
			// previous background's alpha below zero.
			if (fadeOut >= 0) {
				fadeOut -= fadingSpeed;
				try{
				particularAreanBg [previouId].color = new Color (1, 1, 1, fadeOut);
				BgTexture.color = new Color (1, 1, 1, fadeOut);
				}
				catch(System.Exception e)
				{
					BgTexture.texture = blueTexture;
					BgTexture.color = new Color (1, 1, 1, 0);
				}
			}
		}
		else if (moveRight) {
			if (fadeIn <= 1) {
				fadeIn += fadingSpeed;
				try{
				particularAreanBg [currentId].color = new Color (1, 1, 1, fadeIn);
				BgTexture.color = new Color (1, 1, 1, fadeIn);
				}
				catch(System.Exception e)
				{
					BgTexture.texture = blueTexture;
					BgTexture.color = new Color (1, 1, 1, 1);
				}
			}
			if(fadeOut>=0) 
			{
				fadeOut -= fadingSpeed;
				try{
				particularAreanBg [previouId].color = new Color (1, 1, 1, fadeOut);
				BgTexture.color = new Color (1, 1, 1, fadeOut);
				}
				catch(System.Exception e)
				{
					BgTexture.texture = blueTexture;
					BgTexture.color = new Color (1, 1, 1, 0);
				}
			}
		}

	}
}
