/*
 * Builds two sets of promotional content for the GUI. The first is a grid of store cells, each
 * with GUIContent, a centering flag and an action string, parsed from a downloaded XML feed. The
 * second is a landscape image, a portrait image and a link for one ad. Both loads are coroutines
 * that choose retina or standard assets from guiMenu.retinaDisplay, and each falls back to
 * built-in content when the download fails, times out or returns a not-found page. storeLoaded
 * turns true only once the grid is built, while otherProductsLoaded turns true as soon as its load
 * starts.
 */
using UnityEngine;
using System.Xml;
using System.Collections;

[System.Serializable]
public class ExternalAssetFunctions : MonoBehaviour {
	
	private guiMenu guiMenuReference;
	
	//	System Loading
	private systemLoadingBar systemLoadingBarReference;
	
	

	/*	Begin Show Atlas Ads	*/

	public bool[,] storeCenterArray;
	/// <summary>
	/// Store arrays are indexed [column, row].
	/// </summary>
	public GUIContent[,] storeContentArray;
	public string[,] storeActionArray;
	private Texture2D[,] storeImageArray;
	public bool storeShowInnerLines;
	public int storeRowCount;
	public int storeColCount;
	public int storeHeight;
	
	public bool storeLoaded;
	public bool otherProductsLoaded;
	private XmlTextReader textReader;
	
	private bool usingMacAppStore;

	/*	End Show Atlas Ads	*/
	

	/*	Begin Other Products Ads	*/
	
	public Texture2D adForAtlasTextureLandscape;
	public Texture2D adForAtlasTexturePortrait;
	public string adForAtlasLink;
		
	/*	End Other Products Ads	*/


	void  Awake(){
		guiMenuReference = (guiMenu) GetComponent("guiMenu");

		
		// Systeam Loading
		GameObject systemLoadBar = GameObject.Find("systemLoadBarFill");
		// Requires a scene object named systemLoadBarFill; without it the GetComponent call on
		// null throws.
		systemLoadingBarReference = (systemLoadingBar) systemLoadBar.GetComponent("systemLoadingBar");
		

		// Show Atlas Ads
		storeLoaded = false;
		
		
		otherProductsLoaded = false;
	}
	

	/*	Begin Show Atlas Ads	*/
	
	public void unloadStoreAssets(){
		storeLoaded = false;
		
		storeCenterArray = null;
		storeContentArray = null;
		storeActionArray = null;
		storeImageArray = null;

		// References are cleared first so the cell textures are unreferenced when
		// UnloadUnusedAssets and the forced collection run.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	
	public IEnumerator loadStoreAssets(){
		
		//	Not in Show Atlas Ad
		storeLoaded = false;

		// Downloads get about three seconds of Time.time from here, and a response that finishes
		// later is discarded in favour of the built-in grid.
		float startLoad = Time.time;
		float maxTime = startLoad +3;
		bool timeExpired = false;

		string storeXML = null;

		string showInnerLines = null;
		int rowCount;
		int colCount;
		int rowNumber;
		int colNumber;
		string displayText = null;
		string displayImage = null;
		string centerContent = null;
		string action = null;

		string folder = string.Empty;
		
		//	WEB PLAYER?
		bool webPlayer = false;

		//	Download Data
		WWW www = null;
		if (guiMenuReference.retinaDisplay){
			folder = "retina";
		}
		else {
			folder = "standard";
		}
		
		if (webPlayer == false){
			if (usingMacAppStore){
				www = new WWW("http://www.contentvendor.example/download_store/v2/atlas_macapp_store.xml");
			}
			else {
				www = new WWW("http://www.contentvendor.example/download_store/v2/atlas_store.xml");
			}
			
			// The loop yields the WWW until it is done, checking the time limit before each pass.
			while((www.isDone != true) && (Time.time < maxTime)) {
				yield return www;
			}
		}

		if (Time.time > maxTime){
			timeExpired = true;
		}

		if (timeExpired == true){
			storeXML = null;
		}
		else {
			if (www.error == null) {
				storeXML = www.text;
			}

			// A body containing 404 Not Found is treated like a failed download.
			if ((storeXML != null) && (storeXML.IndexOf("404 Not Found") != -1)){
				storeXML = null;
			}	
		}
		
		//	Any errors?
		if (storeXML != null) {
			textReader = new XmlTextReader(new System.IO.StringReader(storeXML));
			// With no resolver, external entities and DTDs named in the feed are not fetched.
			textReader.XmlResolver = null;
			
			while (textReader.Read()) {
				XmlNodeType nType = textReader.NodeType;
				
				// if node type is an element
				if (nType == XmlNodeType.Element) {
					// An element with a height attribute is the grid header: it sets storeHeight,
					// the inner-line flag and the grid size, and allocates fresh arrays, so a
					// later header discards earlier cells. Counts below 0 are clamped to 0, and
					// int.Parse throws if rowCount or colCount is missing or not a number.
					if (textReader.GetAttribute("height") != null) {
						storeHeight = int.Parse(textReader.GetAttribute("height"));
						showInnerLines = textReader.GetAttribute("showInnerLines");
						rowCount = Mathf.Max(0, int.Parse(textReader.GetAttribute("rowCount")));
						colCount = Mathf.Max(0, int.Parse(textReader.GetAttribute("colCount")));
						
						storeCenterArray = new bool[colCount,rowCount];
						storeContentArray = new GUIContent[colCount,rowCount];
						storeActionArray = new string[colCount,rowCount];
						storeImageArray = new Texture2D[colCount,rowCount];
						
						if (showInnerLines == "true") {
							storeShowInnerLines = true;
						}
						else {
							storeShowInnerLines = false;
						}
						
						storeRowCount = rowCount;
						storeColCount = colCount;
					}
					
					// An element with a row attribute is one cell, built from its row, col, text,
					// img (or hires), and center attributes, with its action taken from the next
					// node's Value.
					if (textReader.GetAttribute("row") != null) {
						rowNumber = int.Parse(textReader.GetAttribute("row"));
						colNumber = int.Parse(textReader.GetAttribute("col"));
						// The text attribute must be present, because Replace runs on it
						// unchecked; a literal backslash followed by n becomes a newline.
						displayText = textReader.GetAttribute("text");
						
						// Converts \n to an entry.
						displayText = displayText.Replace("\\n", "\n");
						
						displayImage = textReader.GetAttribute("img");
						// On retina, hires replaces img even when hires is absent and img is set.
						if (folder == "retina") {
							displayImage = textReader.GetAttribute("hires");
						}
						
						centerContent = textReader.GetAttribute("center");
						// This read-ahead consumes the node after the element, so the outer loop
						// resumes past it; if Read returns false, action keeps the previous cell's
						// value.
						if (textReader.Read()) {
							action = textReader.Value;
						}
						
						// A cell that comes before any header, or whose col or row falls outside
						// the grid, is skipped; for example col 4 in a 4-column grid.
						if ((storeCenterArray == null) || (colNumber < 0) || (rowNumber < 0) || (colNumber >= storeCenterArray.GetLength(0)) || (rowNumber >= storeCenterArray.GetLength(1))) {
							continue;
						}
						
						if (centerContent == "true") {
							storeCenterArray[colNumber,rowNumber] = true;
						}
						else {
							storeCenterArray[colNumber,rowNumber] = false;
						}
						
						// A cell without an image is text only; otherwise the image is downloaded
						// in place, pausing this coroutine until it is done.
						if ((displayImage == null) || (displayImage == string.Empty)) {
							storeContentArray[colNumber,rowNumber] = new GUIContent(displayText);
						}
						else {
							WWW wwwImage = new WWW(displayImage);
							while (wwwImage.isDone == false){
								yield return wwwImage;
								
								// The texture is stored after each yield, so the slot holds the
								// finished download when the loop exits.
								storeImageArray[colNumber,rowNumber] = wwwImage.texture;
							}
							storeContentArray[colNumber,rowNumber] = new GUIContent(displayText, storeImageArray[colNumber,rowNumber]);
						}
						storeActionArray[colNumber,rowNumber] = action;
					}
				}
			}
		}
		else {
			//	Had problems downloading, use what's in resources
			storeShowInnerLines = false;
			// The built-in grid is 4 columns by 2 rows and 350 high. Column 0 holds the two
			// centered heading cells, and columns 1 to 3 each show one product with a bundled
			// image from store/<folder>/.
			storeRowCount = 2;
			storeColCount = 4;
			storeHeight = 350;
			storeCenterArray = new bool[storeColCount,storeRowCount];
			storeContentArray = new GUIContent[storeColCount,storeRowCount];
			storeActionArray = new string[storeColCount,storeRowCount];
			
			//	First Row
			storeCenterArray[0,0] = true;
			storeCenterArray[0,1] = true;
			storeCenterArray[1,0] = false;
			storeCenterArray[1,1] = false;
			storeCenterArray[2,0] = false;
			storeCenterArray[2,1] = false;
			storeCenterArray[3,0] = false;
			storeCenterArray[3,1] = false;
			// Row 0 holds desktop entries and row 1 mobile ones. usingMacAppStore changes only the
			// row 0 heading text and the row 0 action strings.
			if (usingMacAppStore) {
				storeContentArray[0,0] = new GUIContent("Mac AppStore");
			}
			else {
				storeContentArray[0,0] = new GUIContent("PC/Mac Download");
			}
			storeContentArray[0,1] = new GUIContent("iPad/iPhone");

			storeContentArray[1,0] = new GUIContent("Muscle Premium 2", (Texture) Resources.Load("store/" + folder + "/muscular"));
			storeContentArray[1,1] = new GUIContent("Muscle Premium 2", (Texture) Resources.Load("store/" + folder + "/muscular"));
			storeContentArray[2,0] = new GUIContent("Skeleton Premium 2", (Texture) Resources.Load("store/" + folder + "/skeletal"));
			storeContentArray[2,1] = new GUIContent("Skeleton Premium 2", (Texture) Resources.Load("store/" + folder + "/skeletal"));
			storeContentArray[3,0] = new GUIContent("Heart & Circulatory Premium 2", (Texture) Resources.Load("store/" + folder + "/circulatory"));
			storeContentArray[3,1] = new GUIContent("Heart & Circulatory Premium 2", (Texture) Resources.Load("store/" + folder + "/circulatory"));
			
			if (usingMacAppStore) {
				storeActionArray[0,0] = "macappstore://itunes.apple.com/us/artist/productsvendor/idAPP_ID_PLACEHOLDER?mt=12";
				storeActionArray[0,1] = "itms://itunes.com/apps/productsvendor";
				
				storeActionArray[1,0] = "macappstore://itunes.apple.com/us/app/3d-muscle-premium-2/idAPP_ID_PLACEHOLDER?la=1&mt=12";
				storeActionArray[1,1] = "itms://itunes.com/apps/productsvendor/3dmuscularpremiumanatomy";
				
				storeActionArray[2,0] = "macappstore://itunes.apple.com/us/app/skeleton-premium-2/idAPP_ID_PLACEHOLDER?ls=1&mt=12";
				storeActionArray[2,1] = "itms://itunes.com/apps/productsvendor/skeletonpremium2";
				
				storeActionArray[3,0] = "macappstore://itunes.apple.com/us/app/3d-heart-circulatory-premium/idAPP_ID_PLACEHOLDER?ls=1&mt=12";
				storeActionArray[3,1] = "itms://itunes.com/apps/productsvendor/3dheartandcirculatorypremium";

			}
			else {
				storeActionArray[0,0] = "http://www.productsvendor.example/products";
				storeActionArray[0,1] = "itms://itunes.com/apps/productsvendor";
				
				storeActionArray[1,0] = "http://www.productsvendor.example/muscular_download_overview";
				storeActionArray[1,1] = "itms://itunes.com/apps/productsvendor/3dmuscularpremiumanatomy";
				
				storeActionArray[2,0] = "http://www.productsvendor.example/skeletal_download_overview/";
				storeActionArray[2,1] = "itms://itunes.com/apps/productsvendor/skeletonpremium2";
				
				storeActionArray[3,0] = "http://www.productsvendor.example/circulatory_download_overview";
				storeActionArray[3,1] = "itms://itunes.com/apps/productsvendor/3dheartandcirculatorypremium";
			}
		}
		
		// The downloaded text is released here, and storeLoaded is set true here once the grid has
		// been filled on either path.
		storeXML = null;
		
		storeLoaded = true;
	}

	/*	End Show Atlas Ads	*/
	
	

	/*	Begin Other Products Ads	*/

	public void unloadOtherProductsAssets(){
		otherProductsLoaded = false;
		
		adForAtlasTextureLandscape = null;
		adForAtlasTexturePortrait = null;
		adForAtlasLink = null;
		
		// Same order as unloadStoreAssets: references are cleared first, then unused assets and
		// garbage are freed.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	
	public IEnumerator loadOtherProductsAssets(){
		otherProductsLoaded = true;
		
		float startLoad = Time.time;
		// The time limit is checked only once, after the landscape image finishes; if it has
		// passed, the portrait image and the link are never requested.
		float maxTime = startLoad +3;
		bool timeExpired = false;
		
		string resolution_folder = string.Empty;
		string store_folder = "download_store";
		
		bool webPlayer = false;
		
		//	Download Data
		WWW wwwadForAtlasTextureLandscape = null;
		WWW wwwadForAtlasTexturePortrait = null;
		WWW wwwadForAtlasLink = null;
		
		if (guiMenuReference.retinaDisplay){
			resolution_folder = "retina";
		}
		else {
			resolution_folder = "standard";
		}
		
		if (webPlayer == false){
			// Each URL ends with a random query number from 5 to 8999, so repeated loads request a
			// different address.
			wwwadForAtlasTextureLandscape = new WWW("http://www.contentvendor.example/" + store_folder + "/images/" + resolution_folder + "/adForAtlasTextureLandscape.png?" + Random.Range(5, 9000));
			while (wwwadForAtlasTextureLandscape.isDone != true) {
				yield return wwwadForAtlasTextureLandscape;
			}
			
			if (Time.time > maxTime){
				timeExpired = true;
			}
			
			if (timeExpired == true){
				adForAtlasTextureLandscape = null;
			}
			else {
				
				if (wwwadForAtlasTextureLandscape.error == null) {
					adForAtlasTextureLandscape = wwwadForAtlasTextureLandscape.texture;
				}
				else {
					adForAtlasTextureLandscape  = null;
				}
				
				
				wwwadForAtlasTexturePortrait = new WWW("http://www.contentvendor.example/" + store_folder + "/images/" + resolution_folder + "/adForAtlasTexturePortrait.png?" + Random.Range(5, 9000));
				while (wwwadForAtlasTexturePortrait.isDone != true) {
					yield return wwwadForAtlasTexturePortrait;
				}
				
				if (wwwadForAtlasTexturePortrait.error == null) {
					adForAtlasTexturePortrait = wwwadForAtlasTexturePortrait.texture;
				}
				else {
					adForAtlasTexturePortrait  = null;
				}
				
				wwwadForAtlasLink = new WWW("http://www.contentvendor.example/" + store_folder + "/links/adForAtlas.txt?" + Random.Range(5, 9000));
				while (wwwadForAtlasLink.isDone != true) {
					yield return wwwadForAtlasLink;
				}
				
				if (wwwadForAtlasLink.error == null) {
					adForAtlasLink = wwwadForAtlasLink.text;
				}
				else {
					adForAtlasLink  = null;
				}

				// A link body containing 404 Not Found is dropped; otherwise surrounding
				// whitespace, such as a trailing newline, is trimmed.
				if (adForAtlasLink != null){
					if (adForAtlasLink.IndexOf("404 Not Found") != -1){
						adForAtlasLink = null;
					}
					else {
						adForAtlasLink = adForAtlasLink.Trim();
					}
				}
			}
		}
		
		// If any of the three pieces is missing, all three are replaced with the bundled images
		// for the resolution folder and a fixed link, so downloaded and fallback pieces are never
		// mixed.
		if ((adForAtlasTextureLandscape != null) && (adForAtlasTexturePortrait != null) && (adForAtlasLink != null)){
			//	ALL IS WELL
		}
		else {
			//	OK
			adForAtlasTextureLandscape = (Texture2D) Resources.Load("store/" + resolution_folder + "/Musc-Ad-Landscape");
			adForAtlasTexturePortrait = (Texture2D) Resources.Load("store/" + resolution_folder + "/Musc-Ad-Portrait");
			adForAtlasLink = "http://www.productsvendor.example/muscular_download_overview";
		}
	}
	
	/*	End Other Products Ads	*/
}
