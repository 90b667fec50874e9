/*
 * Shows a swipeable, pinch-zoomable carousel of full-screen images loaded from a Resources folder.
 * Start builds the image list once. Each frame Update reads touches and does one of three things:
 * zooms the current image, pans it when it is wider than the screen, or slides a fractional index
 * between images with inertia. OnGUI then draws the current and next image, shifted by the
 * fraction of that index. Per-image layout lives in ImgInfo, and ClampOffset keeps it filling the
 * screen.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class Gallery : MonoBehaviour {
	
	/// <summary>
	/// Holds one image and its layout: ImgSize is the zoom-1 size fitted inside the screen, zoom
	/// scales it, and ImgOffset shifts it when drawn.
	/// </summary>
	[Serializable]
	public class ImgInfo {
		public byte[] ImageSource;
		public Texture2D Image;
		public Vector2 ScrollSize;
		public Vector2 ScrollOffset;
		public Vector2 ImgSize;
		public Vector2 ImgOffset;
		public float ratio;
		public float zoomMin;
		public float zoomMax;
		public float zoom;
		
		public ImgInfo(Texture2D tex) {
			InitFromTex(tex);
		}
		public ImgInfo(byte[] src){
			ImageSource = src;
			// LoadImage resizes this 1x1 placeholder to the decoded image's real size, and Apply
			// with true drops the CPU-side copy.
			Texture2D tex = new Texture2D(1, 1, TextureFormat.RGB24, false);
			tex.LoadImage(src);
			tex.Apply(false, true);
			InitFromTex(tex);
		}
		private void InitFromTex(Texture2D tex){
			this.Image = tex;
			this.ScrollSize = new Vector2(Screen.width, Screen.height);
			float sratio = (float) Screen.width/Screen.height;
			this.ratio = (float) tex.width/tex.height;
			// Fits the image inside the screen keeping its aspect ratio: a 2000x1000 image (ratio
			// 2) on a 1600x1000 screen (ratio 1.6) becomes 1600x800, centred 100 pixels down.
			if(this.ratio>sratio){ 
				this.ImgSize = new Vector2(Screen.width, Screen.width/this.ratio); 
			} else { 
				this.ImgSize = new Vector2(Screen.height*this.ratio, Screen.height);
			}
			this.zoomMin = 1;
			this.zoomMax = this.zoomMin*4;
			
			this.ImgOffset = new Vector2((this.ScrollSize.x - this.ImgSize.x) *0.5f, (this.ScrollSize.y - this.ImgSize.y) *0.5f);
			this.zoom = this.zoomMin;
		}
	}

	/// <summary>
	/// Minimum speed, in images per second, for snapping to indexTarget after release.
	/// </summary>
	private const float MINV = 2;
	
	// strings for folder names
	public string folderName = string.Empty;
	/// <summary>
	/// Used instead of folderName when the larger screen side is 1500 pixels or less.
	/// </summary>
	public string folderNameHalf = string.Empty;
	
	// images array and state indexes
	private ImgInfo[] ImageList;
	
	/// <summary>
	/// Integer part picks the image and fraction is how far the slide to the next has gone;
	/// velocity is in images per second.
	/// </summary>
	private float indexCurrent;
	private int indexTarget;
	private float indexVelocity;
	
	// zoom calculation
	private Vector2 zoomCenter;
	
	public void Start(){
		ImageList = LoadPhotos();        
	}
	
	private void Update() {
		if(ImageList.Length<=0) return;
		
		// With 4 images, 3.25 shows image 3 and image 0 beside it, a quarter screen along.
		int curIndex = (int)indexCurrent;
		float sidx = indexCurrent-curIndex;
		curIndex = curIndex % ImageList.Length;
		
		ImgInfo curInfo = ImageList[curIndex];
		ImgInfo nxtInfo = ImageList[(curIndex+1)%ImageList.Length];
		
		float curZoom = curInfo.zoom;
		
		// While resting exactly on an image, both neighbours reset to zoom 1 so they slide in
		// unzoomed.
		if(sidx == 0){
			ImageList[(curIndex+1)%ImageList.Length].zoom = 1;
			ImageList[(curIndex-1+ImageList.Length)%ImageList.Length].zoom = 1;
		}
		
		// do not stick to the offsets
		if(TouchManager.touchCount>0) {
			
			
			if(TouchManager.touchCount>1 && sidx==0) { // zoom when one picture is visible
				
				// Fingers moving from 200 to 220 pixels apart multiply zoom by 1.1; the centre's y
				// is flipped because touch y counts from the bottom and GUI y from the top.
				Vector2 curDist = TouchManager.GetTouch(0).position - TouchManager.GetTouch(1).position; // current distance between finger touches
				Vector2 prevDist = (TouchManager.GetTouch(0).position - TouchManager.GetTouch(0).deltaPosition)
				- (TouchManager.GetTouch(1).position - TouchManager.GetTouch(1).deltaPosition); // difference in previous locations using delta positions
				zoomCenter = ((TouchManager.GetTouch(0).position + TouchManager.GetTouch(1).position) * 0.5f);
				zoomCenter.y = Screen.height - zoomCenter.y;
				
				float tz = prevDist.magnitude;
				if(tz>0)
					curInfo.zoom *= curDist.magnitude / tz; // scale difference
			} else { // do pan
				
				Vector2 offset = TouchManager.touches[0].deltaPosition;
				
				// A drag pans only an image wider than the screen; otherwise it moves the index
				// one image per screen width, and the target becomes this image or the next
				// depending on the fling speed.
				if(curInfo.ScrollSize.x>Screen.width){
					curInfo.ImgOffset.x+=offset.x;
					curInfo.ImgOffset.y+=-offset.y;
				} else {
					if(TouchManager.touches[0].phase == TouchPhase.Moved){
						indexCurrent -= (offset.x/Screen.width);
						indexVelocity = (-offset.x/Screen.width)/Time.deltaTime;
						indexTarget = Mathf.Clamp((int)(indexCurrent + indexVelocity*5f+0.5f), (int)indexCurrent, 1+(int)indexCurrent);
					}
				}
			}
		} else {
			// continue movement by inertia
			if(indexCurrent<indexTarget) indexVelocity = Mathf.Max(indexVelocity, MINV);
			if(indexCurrent>indexTarget) indexVelocity = Mathf.Min(indexVelocity, -MINV);
			if(indexVelocity>0){
				indexCurrent+=indexVelocity*Time.deltaTime;
				float dir = indexCurrent-indexTarget;
				if(dir>0){
					indexCurrent = indexTarget;
					indexVelocity = 0;
				}
			}
			if(indexVelocity<0){
				indexCurrent+=indexVelocity*Time.deltaTime;
				float dir = indexCurrent-indexTarget;
				if(dir<0){
					indexCurrent = indexTarget;
					indexVelocity = 0;
				}
			}
			// Zoom pinched below zoomMin (down to 0.8 of it) grows back by one per second.
			if(curInfo.zoom<curInfo.zoomMin) {
				curInfo.zoom += Time.deltaTime;
				if(curInfo.zoom>curInfo.zoomMin) curInfo.zoom = curInfo.zoomMin;
			}
		}
		
		if(ImageList.Length>0){
			// Shifting both indices by whole list lengths keeps them bounded without changing
			// which image is shown.
			while(indexTarget<0 || indexCurrent<0) { indexTarget+=ImageList.Length; indexCurrent+=ImageList.Length; }
			while(indexTarget>=ImageList.Length*10) { indexTarget-=ImageList.Length; indexCurrent-=ImageList.Length; }
		}
		
		curInfo.zoom = Mathf.Clamp(curInfo.zoom, curInfo.zoomMin*0.8f, curInfo.zoomMax);
		
		if(curInfo.zoom!=curZoom) { // scale calculatons
			// Keeps the point under zoomCenter fixed: offset 0, centre 100, zoom 1 to 2 gives
			// offset -100.
			curInfo.ImgOffset = -((-curInfo.ImgOffset + zoomCenter)/curZoom*curInfo.zoom - zoomCenter);
			curZoom = curInfo.zoom;
		}
		// clamp offset
		ClampOffset(curInfo);
		
		// clamp next image
		ClampOffset(nxtInfo);
	}
	
	// clamp offsets to fill the screen
	private void ClampOffset(ImgInfo imgA){
		// Where the zoomed image exceeds the screen, the offset stays between screen minus size
		// and 0 so no gap shows; otherwise it is centred.
		imgA.ScrollSize.x = Mathf.Max(Screen.width, imgA.ImgSize.x * imgA.zoom);
		imgA.ScrollSize.y = Mathf.Max(Screen.height, imgA.ImgSize.y * imgA.zoom);
		
		if(imgA.ScrollSize.x>Screen.width){
			imgA.ImgOffset.x = Mathf.Clamp(imgA.ImgOffset.x, Screen.width-imgA.ScrollSize.x, 0);
		} else {
			imgA.ImgOffset.x = (Screen.width-imgA.ScrollSize.x)*0.5f;
		}
		
		if(imgA.ScrollSize.y>Screen.height){
			imgA.ImgOffset.y = Mathf.Clamp(imgA.ImgOffset.y, Screen.height-imgA.ScrollSize.y, 0);
		} else {
			imgA.ImgOffset.y = (Screen.height-imgA.ScrollSize.y)*0.5f;
		}
	}
	
	// draw gallery
	public void OnGUI()
	{
		if(ImageList.Length<=0) return;
		
		// force layout rendering depth to avoid unnecessary drawcalls
		GUI.depth = 1;
		
		if(Event.current.type == EventType.Repaint) {
			
			int curIndex = (int)indexCurrent;
			float sidx = indexCurrent-curIndex;
			ImgInfo curInfo = ImageList[curIndex%ImageList.Length];
			ImgInfo nxtInfo = ImageList[(curIndex+1)%ImageList.Length];
			
			// The current image shifts left by sidx screen widths and the next starts one width
			// right of it, so both slide together.
			Rect aPos = new Rect(
				Screen.width * -sidx +
				curInfo.ImgOffset.x + (curInfo.ScrollSize.x - curInfo.ImgSize.x * curInfo.zoom) * 0.5f,
				curInfo.ImgOffset.y + (curInfo.ScrollSize.y - curInfo.ImgSize.y * curInfo.zoom) * 0.5f,
				curInfo.ImgSize.x * curInfo.zoom,
				curInfo.ImgSize.y * curInfo.zoom
				);					
			GUI.DrawTexture(aPos, curInfo.Image, ScaleMode.StretchToFill);
			
			aPos = new Rect(
				Screen.width * (1f-sidx) +
				nxtInfo.ImgOffset.x + (nxtInfo.ScrollSize.x - nxtInfo.ImgSize.x * nxtInfo.zoom) * 0.5f,
				nxtInfo.ImgOffset.y + (nxtInfo.ScrollSize.y - nxtInfo.ImgSize.y * nxtInfo.zoom) * 0.5f,
				nxtInfo.ImgSize.x * nxtInfo.zoom,
				nxtInfo.ImgSize.y * nxtInfo.zoom
				);					
			GUI.DrawTexture(aPos, nxtInfo.Image, ScaleMode.StretchToFill);
		}
	}
	
	// load all textures from specified folder
	private ImgInfo[] LoadPhotos(){
		
		UnityEngine.Object[] sprites;
		List<ImgInfo> res = new List<ImgInfo>();
		// Texture assets and TextAsset bytes both load; anything else is logged and skipped.
		if(Mathf.Max(Screen.width, Screen.height)>1500){
		    //load a resources from subfolder
		    sprites = Resources.LoadAll(folderName);
		}else{
		    //load a resources from subfolder
		    sprites = Resources.LoadAll(folderNameHalf);
		}
		
		foreach(UnityEngine.Object sp in sprites){
			if(sp is Texture2D) res.Add(new ImgInfo(sp as Texture2D));
			else if(sp is TextAsset) res.Add(new ImgInfo((sp as TextAsset).bytes));
			else Debug.LogError("in folder "+folderName+" is non-image: "+sp.GetType().Name);
		}
		
		Resources.UnloadUnusedAssets();
		
		return res.ToArray();
	}
}
