/*
 * Keeps a list of saved scene views, each with a name, a timeline string of camera and visibility
 * entries, an order number and a gender, stored in PlayerPrefs as a count plus numbered slots.
 * Each view also has a PNG thumbnail under persistentDataPath. Awake wires up sibling components,
 * loads the slots into viewList and sorts it by the saved preference. makeNewView builds a
 * timeline with generateTimeline and its recursive helpers from the camera and object tree,
 * captures a square screenshot, shrinks and borders it, and writes the PNG before appending. Each
 * method that adds, removes, renames, replaces or reorders views ends in saveCurrentViewsList,
 * which rewrites every slot in list order, so list index and slot index stay aligned for the
 * thumbnail loader.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ViewSaver : MonoBehaviour {
 /// <summary>
 /// Key for the view count, stored as a string and read with int.Parse; reads default to "0" when
 /// the key is absent.
 /// </summary>
 private string viewsNumberKey = "_numberCustomViews";
 /// <summary>
 /// Slot key prefix: slot i is this plus i and holds "name$timeline?gender", and the same key plus
 /// "_order" holds that view's order number.
 /// </summary>
 private string viewPrefix = "_customViewNumber";
 /// <summary>
 /// Holds "alpha" or "time"; any other value, including none, makes Awake sort by time.
 /// </summary>
 private string viewsSortPreference = "_viewsSortPreference";
 private ObjectInspectionCamera objectInspectionScript;
 private XMLFunctions xmlFunctionsReference;
 private guiMenu guiMenuReference;
 private SelectionFunctions selectionFunctionsReference;
 private Main_VB mainScriptReference;
 private systemLoadingBar systemLoadingBarReference;
 /// <summary>
 /// Shared buffer that generateTimeline resets and checkObjectVisibility appends to while walking
 /// the tree, so the walk must run after the reset inside generateTimeline.
 /// </summary>
 private string timelineStr;
 /// <summary>
 /// In-memory views; after each save, index i here matches slot i in PlayerPrefs, which both
 /// thumbnail methods rely on.
 /// </summary>
 public System.Collections.Generic.List<CustomView> viewList;
 /// <summary>
 /// Set by makeNewView to the final unique name of the view it adds.
 /// </summary>
 public string addedName;
 /// <summary>
 /// Set by makeNewView to Time.time just before the capture frame.
 /// </summary>
 public float addedTime;
 public string sortBy;

 public void Awake () {
  // Both GameObject.Find calls below must find their objects, or the following GetComponent line
  // throws.
  xmlFunctionsReference = this.GetComponent<XMLFunctions>();
  GameObject cam = null;
  cam = GameObject.Find("Main Camera");
  objectInspectionScript = cam.GetComponent<ObjectInspectionCamera>();
  guiMenuReference = GetComponent<guiMenu>();
  selectionFunctionsReference = this.GetComponent<SelectionFunctions>();
  mainScriptReference = GetComponent<Main_VB>();
  GameObject systemBar = null;
  systemBar = GameObject.Find("systemLoadBarFill");
  systemLoadingBarReference = (systemLoadingBar)systemBar.GetComponent("systemLoadingBar");
  // Clearing the list makes loadCustomViewList build it fresh; the sort after it also rewrites the
  // slots in sorted order.
  viewList = null;
  loadCustomViewList ();
  sortBy = PlayerPrefs.GetString (viewsSortPreference);
  if (PlayerPrefs.GetString (viewsSortPreference) == "alpha") {
   alphaSort ();
  } else {
   timeSort ();
  }
 }

 public void preloadTestData () {
  // Seeds three views only when no count key exists; their data has no "?" and no "_order" keys,
  // so on load each gets gender "female" and its slot index as order.
  if (!PlayerPrefs.HasKey (viewsNumberKey)) {
   PlayerPrefs.SetString(viewsNumberKey, "3");
   PlayerPrefs.SetString (viewPrefix + "0", "Test View 1" + "$" + "{0|1|cameraMove|0|0|0|0|0|55}{0||disableRender|Digestive System#dummyDigestive~001245}{0||disableRender|Endocrine System#dummy~001589}{0||disableRender|Integumentary (Skin) System#dummy~001540}{0||disableRender|Lymphatic System#dummy~001583}{0||disableRender|Muscular System#dummy~1000276}{0||disableRender|Nervous System#dummy~001599}{0||disableRender|Reproductive System#dummy~001415}{0||disableRender|Respiratory System#dummy~001363}{0||disableRender|Urinary System#dummy~001547}");
   PlayerPrefs.SetString (viewPrefix + "1", "Test View 2" + "$" + "{0|1|cameraMove|-0.2695185|2.30782|-0.4909938|24.19547|13.63763|7.54882}{0||disableRender|Abdomen#dummy~10001}{0||disableRender|Back#dummy~100048}{0||disableRender|Auricularis anterior, L#~100042}{0||disableRender|Auricularis posterior, L#~100044}{0||disableRender|Auricularis superior, L#~100046}{0||disableRender|Corrugator supercilii, L#~100073}{0||disableRender|Depressor anguli oris (triangularis), L#~100089}{0||disableRender|Depressor labii inferioris, L#~100091}{0||disableRender|Depressor septi, L#~100093}{0||disableRender|Depressor supercilii, L#~100095}{0||disableRender|Levator anguli oris, L#~1000238}{0||disableRender|Levator labii superioris alaeque nasi, L#~1000242}{0||disableRender|Levator labii superioris, L#~1000244}{0||disableRender|Mentalis, L#~1000274}{0||disableRender|Nasalis, alar portion, L#~1000279}{0||disableRender|Nasalis, transverse portion, L#~1000281}{0||disableRender|Occipitofrontalis (epicranius), L#~1000458}{0||disableRender|Orbicularis oculi, L#~1000296}{0||disableRender|Platysma, L#~1000320}{0||disableRender|Procerus, L#~1000330}{0||disableRender|Risorius, L#~1000356}{0||disableRender|Zygomaticus major, L#~1000453}{0||disableRender|Zygomaticus minor, L#~1000455}{0||disableRender|Auricularis anterior, R#~100043}{0||disableRender|Auricularis posterior, R#~100045}{0||disableRender|Auricularis superior, R#~100047}{0||disableRender|Corrugator supercilii, R#~100074}{0||disableRender|Depressor anguli oris (triangularis), R#~100090}{0||disableRender|Depressor labii inferioris, R#~100092}{0||disableRender|Depressor septi, R#~100094}{0||disableRender|Depressor supercilii, R#~100096}{0||disableRender|Levator anguli oris, R#~1000239}{0||disableRender|Levator labii superioris alaeque nasi, R#~1000243}{0||disableRender|Levator labii superioris, R#~1000245}{0||disableRender|Mentalis, R#~1000275}{0||disableRender|Nasalis, alar portion, R#~1000280}{0||disableRender|Nasalis, transverse portion, R#~1000282}{0||disableRender|Occipitofrontalis (epicranius), R#dummy~1000457}{0||disableRender|Orbicularis oculi, R#~1000297}{0||disableRender|Platysma, R#~1000321}{0||disableRender|Procerus, R#~1000331}{0||disableRender|Risorius, R#~1000357}{0||disableRender|Zygomaticus major, R#~1000454}{0||disableRender|Zygomaticus minor, R#~1000456}{0||disableRender|Orbicularis oris#~1000298}{0||disableRender|Extraocular#dummy~1000551}{0||disableRender|Laryngeal muscles#~1000532}{0||disableRender|Mastication#dummy~1000267}{0||disableRender|Tongue#dummy~1000431}{0||disableRender|Hip and gluteal region#dummy~1000201}{0||disableRender|Lower extremity#dummy~1000250}{0||disableRender|Neck#dummy~1000283}{0||disableRender|Pelvis#dummy~1000313}{0||disableRender|Shoulder girdle#dummy~1000378}{0||disableRender|Thorax#dummy~1000422}{0||disableRender|Upper limb#dummy~1000446}{0||disableRender|Foramina (occipital)#dummy~001122}{0||disableRender|Foramina (temporal), L#dummy~001102}{0||disableRender|Foramina (temporal), R#dummy~001112}{0||disableRender|Appendicular#dummy~000756}{0||disableRender|Laryngeal skeleton#dummy~001175}{0||disableRender|Hyoid (os hyoideum, lingual bone)#~001018}{0||disableRender|Thoracic cage#dummy~001160}{0||disableRender|Vertebral column#dummy~001191}");
   PlayerPrefs.SetString (viewPrefix + "2", "Test View 3" + "$" + "{0|1|cameraMove|-0.2695185|2.30782|-0.4909938|24.19547|13.63763|7.54882}{0||disableRender|Abdomen#dummy~10001}{0||disableRender|Back#dummy~100048}{0||disableRender|Auricularis anterior, L#~100042}{0||disableRender|Auricularis posterior, L#~100044}{0||disableRender|Auricularis superior, L#~100046}{0||disableRender|Corrugator supercilii, L#~100073}{0||disableRender|Depressor anguli oris (triangularis), L#~100089}{0||disableRender|Depressor labii inferioris, L#~100091}{0||disableRender|Depressor septi, L#~100093}{0||disableRender|Depressor supercilii, L#~100095}{0||disableRender|Levator anguli oris, L#~1000238}{0||disableRender|Levator labii superioris alaeque nasi, L#~1000242}{0||disableRender|Levator labii superioris, L#~1000244}{0||disableRender|Mentalis, L#~1000274}{0||disableRender|Nasalis, alar portion, L#~1000279}{0||disableRender|Nasalis, transverse portion, L#~1000281}{0||disableRender|Occipitofrontalis (epicranius), L#~1000458}{0||disableRender|Orbicularis oculi, L#~1000296}{0||disableRender|Platysma, L#~1000320}{0||disableRender|Procerus, L#~1000330}{0||disableRender|Risorius, L#~1000356}{0||disableRender|Zygomaticus major, L#~1000453}{0||disableRender|Zygomaticus minor, L#~1000455}{0||disableRender|Auricularis anterior, R#~100043}{0||disableRender|Auricularis posterior, R#~100045}{0||disableRender|Auricularis superior, R#~100047}{0||disableRender|Corrugator supercilii, R#~100074}{0||disableRender|Depressor anguli oris (triangularis), R#~100090}{0||disableRender|Depressor labii inferioris, R#~100092}{0||disableRender|Depressor septi, R#~100094}{0||disableRender|Depressor supercilii, R#~100096}{0||disableRender|Levator anguli oris, R#~1000239}{0||disableRender|Levator labii superioris alaeque nasi, R#~1000243}{0||disableRender|Levator labii superioris, R#~1000245}{0||disableRender|Mentalis, R#~1000275}{0||disableRender|Nasalis, alar portion, R#~1000280}{0||disableRender|Nasalis, transverse portion, R#~1000282}{0||disableRender|Occipitofrontalis (epicranius), R#dummy~1000457}{0||disableRender|Orbicularis oculi, R#~1000297}{0||disableRender|Platysma, R#~1000321}{0||disableRender|Procerus, R#~1000331}{0||disableRender|Risorius, R#~1000357}{0||disableRender|Zygomaticus major, R#~1000454}{0||disableRender|Zygomaticus minor, R#~1000456}{0||disableRender|Orbicularis oris#~1000298}{0||disableRender|Extraocular#dummy~1000551}{0||disableRender|Laryngeal muscles#~1000532}{0||disableRender|Mastication#dummy~1000267}{0||disableRender|Tongue#dummy~1000431}{0||disableRender|Hip and gluteal region#dummy~1000201}{0||disableRender|Lower extremity#dummy~1000250}{0||disableRender|Neck#dummy~1000283}{0||disableRender|Pelvis#dummy~1000313}{0||disableRender|Shoulder girdle#dummy~1000378}{0||disableRender|Thorax#dummy~1000422}{0||disableRender|Upper limb#dummy~1000446}{0||disableRender|Foramina (occipital)#dummy~001122}{0||disableRender|Foramina (temporal), L#dummy~001102}{0||disableRender|Foramina (temporal), R#dummy~001112}{0||disableRender|Appendicular#dummy~000756}{0||disableRender|Laryngeal skeleton#dummy~001175}{0||disableRender|Hyoid (os hyoideum, lingual bone)#~001018}{0||disableRender|Thoracic cage#dummy~001160}{0||disableRender|Vertebral column#dummy~001191}");
  }
 }

 public string getNextViewName () {
  // Creates the count key as "0" if absent so int.Parse below has a value.
  if (!PlayerPrefs.HasKey (viewsNumberKey)) PlayerPrefs.SetString (viewsNumberKey, "0");
  int numViews = int.Parse (PlayerPrefs.GetString (viewsNumberKey));

  // The candidate is the "saved_view" UI text, a space and count+1; when a view already has it,
  // the number rises and c=-1 restarts the scan at 0 after c++, so earlier views are checked
  // again. E.g. with label L, count 2 and views "L 3" and "L 4", the result is "L 5".
  for (int c=0;c<viewList.Count;c++) {
   if (viewList[c].name == (systemLoadingBarReference.uiTextHash["saved_view"] as string) + " " + (numViews+1)) {
    numViews += 1;
    c=-1;
   }
  }

  return (systemLoadingBarReference.uiTextHash["saved_view"] as string) + " " + (numViews+1);
 }

 public void loadCustomViewList () { //we'll only load basic data from prefs, not thumbnails yet
  // Slots with empty data or no "$" are skipped.
  int numViews = int.Parse(PlayerPrefs.GetString (viewsNumberKey, "0"));

  if (viewList==null) viewList = new System.Collections.Generic.List<CustomView>();
  if (numViews > 0) {
   string viewData = null;
   string tempName = null;
   string tempTimeline = null;
   string tempGender = null;
   for (int c=0;c<numViews;c++) {
    viewData = PlayerPrefs.GetString (viewPrefix + c, string.Empty);
    if (viewData != string.Empty) {
     // The name ends at the last "$" and the gender starts after the last "?", so a "$" inside a
     // name stays in the name.
     int splitIndex = viewData.LastIndexOf("$");
     int splitIndexTwo = viewData.LastIndexOf("?");
     if (splitIndex > -1) {
      tempName = viewData.Substring (0,splitIndex);
      if (splitIndexTwo > -1) {
       // The middle substring runs from just after the last "$" up to just before the last "?";
       // for "A$T?male" (length 8, "$" at 1, "?" at 3) the length is 8-2-(8-4)-1 = 1, giving "T".
       // A "?" in the name lies before both, so it stays part of the name.
       tempTimeline = viewData.Substring(splitIndex+1,viewData.Length-(splitIndex+1)-(viewData.Length-(splitIndexTwo+1))-1);
       tempGender =  viewData.Substring(splitIndexTwo+1,viewData.Length-(splitIndexTwo+1));
      } else {
       // Data without "?" is read as timeline up to the end, and the gender defaults to "female".
       tempTimeline =  viewData.Substring(splitIndex+1,viewData.Length-(splitIndex+1));
       tempGender = "female";
      }
      
      // Only indexes past the end of the list append a new entry; an entry already at c is left as
      // it is, so calling this again keeps loaded views and their thumbs.
      if (viewList.Count <= c || viewList[c].thumb == null) { //if we're loading up fresh, or the array index is being created
       var loadedData = new CustomView(tempName, tempTimeline, PlayerPrefs.GetInt (viewPrefix + c + "_order", c), tempGender);
       if (viewList.Count <= c) viewList.Add(loadedData);
      }
     }
    }
   }
  }
 }

 /// <summary>
 /// Loads thumbnails from slot start up to the count, yielding on each file read; a call with start
 /// 0 stops after the first 36 slots. It indexes viewList by slot number, so the list must be in
 /// its last saved order.
 /// </summary>
 public IEnumerator loadViewsListThumbs (int start) {
  int numViews = int.Parse(PlayerPrefs.GetString (viewsNumberKey, "0"));
  string thumbName = null;
  string viewData = null;
  string localDataPackLocation = null;
  int viewIndex = 0;
  int c = 0;
  string d = null;
  WWW localDataPack = null;
  if (start == 0) {
   if (numViews > 36) numViews = 36;
  }
  for (viewIndex = start;viewIndex<numViews;viewIndex++) {
   viewData = PlayerPrefs.GetString (viewPrefix + viewIndex,string.Empty);
   if (viewData!=string.Empty) {
    var splitIndex = viewData.LastIndexOf("$");
    if (splitIndex > -1) {
     thumbName = viewData.Substring(0,splitIndex);
     if (viewList[viewIndex].thumb == null) {
      d = string.Empty;
      // The file name is the decimal char codes of the name joined together, e.g. "Ab" gives
      // "6598"; makeNewView and renameView name the PNGs the same way.
      for (c=0;c<thumbName.Length;c++) d += (int)thumbName[c];
      thumbName = d;
      localDataPackLocation = "file://" + Application.persistentDataPath + "/" + thumbName + ".png";
      localDataPackLocation = localDataPackLocation.Replace (" ", "%20"); //replace spaces with %20, just in case
      localDataPack = new WWW (localDataPackLocation);
      yield return localDataPack;
      // If the first read gives no texture or an error, a folder two levels above
      // persistentDataPath is tried, and the result of that second load is stored without another
      // check.
      if (localDataPack.texture == null || localDataPack.error != null) {
       localDataPackLocation = "file://" + Application.persistentDataPath + "/../../com.selrafen.mac.vb.atlas/" + thumbName + ".png";
       localDataPackLocation = localDataPackLocation.Replace (" ", "%20"); //replace spaces with %20, just in case
       localDataPack = new WWW (localDataPackLocation);
       yield return localDataPack;
      }
      viewList[viewIndex].thumb = localDataPack.texture;
      localDataPack  =  null;
     }
    }
   }
  }
  // After one fixed update, writes -1 to the "_vb_showSpinner" key once all thumbnails are loaded.
  yield return new WaitForFixedUpdate();
  PlayerPrefs.SetInt("_vb_showSpinner",-1);
 }

 public void unloadViewsListThumbs () {
  // Clears thumbs for as many entries as the stored count, which equals viewList.Count after any
  // save, then asks Unity to unload the freed textures and runs a collection.
  int numViews = int.Parse(PlayerPrefs.GetString(this.viewsNumberKey, "0"));
  for (int c = 0;c<numViews;c++) {
   if (viewList[c].thumb != null) viewList[c].thumb = null;
  }
  Resources.UnloadUnusedAssets ();
  System.GC.Collect (); //garbage collection
 }

 public void saveCurrentViewsList () { //saving to prefs only
  int lastViewCount = viewList.Count;
  int numViews = int.Parse(PlayerPrefs.GetString(this.viewsNumberKey, "0"));
  int viewIndex;
  // Slots past the new list length are deleted first; e.g. a stored count of 5 with 3 views
  // deletes slots 3 and 4.
  if (numViews > lastViewCount) {
   for (viewIndex=lastViewCount;viewIndex<numViews;viewIndex++) {
    PlayerPrefs.DeleteKey (viewPrefix+viewIndex);
   }
  }
  PlayerPrefs.SetString (viewsNumberKey, viewList.Count.ToString());
  for (viewIndex = 0;viewIndex < viewList.Count;viewIndex++) {
   // Slots are rewritten in the current list order, so after a sort the prefs keys follow the
   // sorted order; each slot keeps the order its view was made in beside it.
   PlayerPrefs.SetString (viewPrefix+viewIndex, viewList[viewIndex].name + "$" + viewList[viewIndex].timeline + "?" + viewList[viewIndex].gender);
   PlayerPrefs.SetInt (viewPrefix+viewIndex+"_order", viewList[viewIndex].order);
  }
  PlayerPrefs.Save ();
 }

 public void makeNewViewAutoName () {
  // Runs the capture as a coroutine because makeNewView waits for frames.
  StartCoroutine (makeNewView( getNextViewName() ));
 }

 public Texture2D addBorder (Texture2D tex, int borderSize, Color borderColor) {
  // Returns a new texture 2*borderSize larger in each dimension: pixels within borderSize of any
  // edge get borderColor, the rest copy the source shifted by borderSize. E.g. 70x70 with border 1
  // becomes 72x72, and (1,1) takes source (0,0). The source texture is not destroyed.
  Texture2D result = new Texture2D (tex.width + borderSize*2, tex.height + borderSize*2, TextureFormat.RGB24, false);
  for (int x = 0; x < result.width; ++x) {
   for (int y = 0; y < result.height; ++y) {
    if (x < borderSize || y < borderSize || x >= result.width-borderSize || y >= result.height-borderSize) {
     result.SetPixel(x,y,borderColor);
    } else {
     result.SetPixel(x, y, tex.GetPixel(x-borderSize, y-borderSize));
    }
   }
  }
  result.Apply ();
  return result;
 }

 public Texture2D resizeScreenshot (Texture2D tex, int width, int height) {
  // Box-average downscale: each output pixel averages a 7x7 block (a and b run 0 to 6 inclusive)
  // starting at its scaled source position, whatever the scale. E.g. 280 wide to 70 gives xScale
  // 4, so output x=10 averages columns 40 to 46.
  int numSamples = 6;
  Texture2D result = new Texture2D(width,height,TextureFormat.RGB24,false);
  int texX;
  int texY;
  int sampleY;
  int sampleX;
  System.Collections.Generic.List<Color> tempColorList;
  float totalR;
  float avgR;
  float totalG;
  float avgG;
  float totalB;
  float avgB;
  float xScale = (float)tex.width/(float)width;
  float yScale = (float)tex.height/(float)height;
  for (int x=0; x < width; x++) {
   for (int y=0; y < height; y++) {
    totalR = 0;
    totalG = 0;
    totalB = 0;
    tempColorList = new System.Collections.Generic.List<Color>();
    texX = (int)(Mathf.Floor(x*xScale));
    texY = (int)(Mathf.Floor(y*yScale));
    for (int a=0;a <= numSamples;a++) {
     // Past the right or top edge a sample falls back to the block start texX or texY, so blocks
     // near the edge weight their first column or row more.
     if (texX + a < tex.width) sampleX = texX + a;
     else sampleX = texX;
     for (int b=0;b <= numSamples;b++) {
      if (texY + b < tex.height) sampleY = texY + b;
      else sampleY = texY;
      tempColorList.Add(tex.GetPixel(sampleX,sampleY));
     }
    }
    for (int i=0;i<tempColorList.Count;i++) {
     totalB += tempColorList[i].b;
     totalG += tempColorList[i].g;
     totalR += tempColorList[i].r;
    }
    avgB = totalB / tempColorList.Count;
    avgG = totalG / tempColorList.Count;
    avgR = totalR / tempColorList.Count;
    // Alpha stays at the Color default of 1.
    result.SetPixel(x,y,new Color(avgR,avgG,avgB));
   }
  }
  result.Apply ();
  return result;
 }

 public bool hasViewNamed (string newName) {
  for (int c=0;c<this.viewList.Count;c++) {
   // Exact, case-sensitive name match.
   if (viewList[c].name == newName) return true;
  }
  return false;
 }

 public IEnumerator makeNewView (string newName) {
  // The timeline is taken first, before the camera rect and background are changed for the
  // capture.
  timelineStr = generateTimeline();
  if (newName == string.Empty) newName = getNextViewName();
  int subName = 2;
  string pastName = newName;
  // A taken name gets " 2", " 3" and so on appended to the requested name; e.g. "Arm" with "Arm"
  // and "Arm 2" taken becomes "Arm 3".
  while (hasViewNamed(pastName)) {
   pastName = newName + " " + subName;
   subName++;
  }
  newName = pastName;
  addedName = newName;
  int numViews = int.Parse(PlayerPrefs.GetString (viewsNumberKey, "0"));
  // The new view comes after every view in the list, also when some were deleted before it.
  for (int c=0;c<viewList.Count;c++) if (viewList[c].order > numViews) numViews = viewList[c].order;
  // E.g. a stored count of 3 and orders 1, 5 and 2 give the new view order 6.
  CustomView newViewSave = new CustomView(newName, timelineStr, numViews+1, mainScriptReference.gender);
  string fileName = string.Empty;
  // Converts the name to char codes for the PNG file name, as the thumbnail loader expects.
  for (int k=0;k<newName.Length;k++)  fileName  +=  (int)newName[k];
  newName = fileName;
  bool isLandscape = false;
  // The capture side is based on Screen.height in landscape, or when guiMenu's testLandscape is
  // set, and on Screen.width otherwise.
  if (Screen.orientation == ScreenOrientation.LandscapeLeft
   || Screen.orientation == ScreenOrientation.LandscapeRight
   || guiMenuReference.testLandscape ) isLandscape = true;
  float screenOutputWidth;
  if (isLandscape) screenOutputWidth = Screen.height;
  else screenOutputWidth = Screen.width;
  Rect tempCamRect = mainScriptReference.mainCamera.camera.rect;
  // The camera viewport becomes a centered square of width 0.5/retinaFactor: factor 1 gives (0.25,
  // 0.25, 0.5, 0.5), factor 2 gives (0.375, 0.375, 0.25, 0.25).
  float newCamRectWidth = 0.5f / guiMenuReference.retinaFactor;
  float newCamRectXY = 0.5f - newCamRectWidth/2;
  bool backgroundChanged = false;
  Color previousBackgroundColor = Color.white;
  yield return new WaitForFixedUpdate();
  addedTime = Time.time;
  mainScriptReference.mainCamera.camera.rect = new Rect(newCamRectXY,newCamRectXY,newCamRectWidth,newCamRectWidth);
  if (mainScriptReference.mainCamera.camera.backgroundColor != Color.white) {
   previousBackgroundColor = mainScriptReference.mainCamera.camera.backgroundColor;
   mainScriptReference.mainCamera.camera.backgroundColor = Color.white;
   backgroundChanged = true;
  }
  // ReadPixels runs after WaitForEndOfFrame so it reads the frame rendered with the square
  // viewport and white background.
  yield return new WaitForEndOfFrame();
  Texture2D screenshot = new Texture2D((int)(screenOutputWidth*newCamRectWidth),(int)(screenOutputWidth*newCamRectWidth),TextureFormat.RGB24,false);
  // The read area is a square of side screenOutputWidth*newCamRectWidth centered in the viewport;
  // on a 640x1136 portrait screen with factor 1 the side is 320 and the origin is (160, 408),
  // centered in a viewport spanning y 284 to 852.
  screenshot.ReadPixels(new Rect((newCamRectXY*Screen.width)+(newCamRectWidth*(Screen.width-screenOutputWidth)/2),(newCamRectXY*Screen.height)+(newCamRectWidth*(Screen.height-screenOutputWidth)/2),screenOutputWidth*newCamRectWidth,screenOutputWidth*newCamRectWidth),0,0);
  // Camera state is restored right after the read, before the slow resize.
  if (backgroundChanged) mainScriptReference.mainCamera.camera.backgroundColor = previousBackgroundColor;
  mainScriptReference.mainCamera.camera.rect = tempCamRect;
  // The stored thumbnail is 70*retinaFactor square plus a 1*retinaFactor border on each side, e.g.
  // 72x72 at factor 1.
  screenshot = resizeScreenshot(screenshot,(70*guiMenuReference.retinaFactor),(70*guiMenuReference.retinaFactor));
  screenshot = addBorder(screenshot,(1*guiMenuReference.retinaFactor),Color.black);
  screenshot.Apply ();
  byte[] bytes = screenshot.EncodeToPNG();
  string location = Application.persistentDataPath + "/" + newName + ".png";
  // FileMode.Create overwrites any file with the same name.
  FileStream fileStream = new System.IO.FileStream(location,System.IO.FileMode.Create);
  BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
  binaryWriter.Write(bytes);
  binaryWriter.Close();
  fileStream.Close();
  // The new view is appended at the end without re-sorting, so it stays last until the next sort.
  viewList.Add(newViewSave);
  saveCurrentViewsList();
  Destroy(screenshot);
  screenshot  =  null;
  bytes  =  null;
  fileStream  =  null;
  binaryWriter  =  null;
  location  =  null;
  timelineStr  =  null;
  pastName  =  null;
  newViewSave  =  null;
  Resources.UnloadUnusedAssets ();
  System.GC.Collect (); //garbage collection
 }

 public void alphaSort () { //sort by the alphabet
  // Copies into an ArrayList, sorts it with the name comparer and replaces viewList with a new
  // list, so references to the old list stop seeing changes; the save then rewrites the slots in
  // this order.
  var tempViewList = new ArrayList();
  for (int c=0;c<viewList.Count;c++) tempViewList.Add(viewList[c]);
  tempViewList.Sort( new customViewNameComparer() );
  viewList = new System.Collections.Generic.List<CustomView>();
  for (int d=0;d<tempViewList.Count;d++) viewList.Add ((CustomView)tempViewList[d]);
  PlayerPrefs.SetString (viewsSortPreference, "alpha");
  sortBy = "alpha";
  saveCurrentViewsList ();
 }

 public void timeSort () { //sort by timestamp
  // Same steps as alphaSort, but with the order comparer, storing "time".
  var tempViewList = new ArrayList();
  for (int c=0;c<viewList.Count;c++) tempViewList.Add(viewList[c]);
  tempViewList.Sort( new customViewOrderComparer() );
  viewList = new System.Collections.Generic.List<CustomView>();
  for (int d=0;d<tempViewList.Count;d++) viewList.Add ((CustomView)tempViewList[d]);
  PlayerPrefs.SetString (viewsSortPreference, "time");
  sortBy = "time";
  saveCurrentViewsList ();
 }

 public void replaceView (int viewIndex, string newName) {
  // The entry becomes a new CustomView with a fresh timeline, the old gender and viewIndex as its
  // order; the thumbnail file is not rewritten.
  timelineStr = generateTimeline();
  viewList[viewIndex] = new CustomView(newName,timelineStr,viewIndex,viewList[viewIndex].gender);
  saveCurrentViewsList();
 }

 public void renameView (int viewIndex, string newName) {
  int subName = 2;
  string pastName = newName;
  // The uniqueness check leaves out the view being renamed, so a view renamed to its own name
  // keeps it, and the unique name found is always the one taken.
  while (viewList.Exists(view => view != viewList[viewIndex] && view.name == pastName)) {
   pastName = newName + " " + subName;
   subName++;
  }
  viewList[viewIndex].name = pastName;
  newName = viewList[viewIndex].name;
  // The existing thumb is re-encoded under the new name's file; a thumb that is not loaded (its
  // page was left in edit mode) has nothing to write, so only the name is saved. The old file is
  // left on disk.
  if (viewList[viewIndex].thumb == null) {
   saveCurrentViewsList();
   return;
  }
  // Encodes the in-memory thumb; the file name is built from char codes, as in makeNewView.
  byte[] bytes = viewList[viewIndex].thumb.EncodeToPNG();
  string fileName = string.Empty;
  for (int k=0;k<newName.Length;k++)  fileName = fileName + (int)newName[k];
  newName = fileName;
  string location = Application.persistentDataPath + "/" + newName + ".png";
  // FileMode.Create replaces any file already under the new name.
  FileStream fileStream = new System.IO.FileStream(location,System.IO.FileMode.Create);
  BinaryWriter binaryWriter = new System.IO.BinaryWriter(fileStream);
  binaryWriter.Write(bytes);
  binaryWriter.Close();
  fileStream.Close();
  saveCurrentViewsList();
 }

 public void removeView (int viewIndex) {
  // Saving shifts later views down one slot and deletes the last slot; the removed view's PNG
  // stays on disk.
  viewList.RemoveAt (viewIndex);
  saveCurrentViewsList();
 }

 public string generateTimeline() {
  // The result starts with one cameraMove entry holding the pivot x, y, z, then the camera's x, y
  // and distance, as in "{0|1|cameraMove|0|0|0|0|0|55}" in the seed data.
  timelineStr = string.Empty;
  timelineStr += "{0|1|cameraMove|" + objectInspectionScript.pivotPosition.x + "|" + objectInspectionScript.pivotPosition.y + "|" + objectInspectionScript.pivotPosition.z + "|" +
  objectInspectionScript.x + "|" + objectInspectionScript.y + "|" + objectInspectionScript.distance + "}";
  GameObject component = null;
  component = GameObject.Find ("component");
  // Hidden and transparent entries are added only when an object named "component" exists.
  if (component != null) checkObjectVisibility (component);
  // A selected object gets a select entry only when no selected object has its parent's name, so a
  // selected group is stored once rather than again for each of its selected children.
  for (int i=0;i<selectionFunctionsReference.selectedObjects.length;i++) {
   if ( !checkParentSelection(selectionFunctionsReference.selectedObjects[i] as GameObject) ) timelineStr += "{0||select|" + (selectionFunctionsReference.selectedObjects[i] as GameObject).name + "}";
  }
  return timelineStr;
 }

 public bool checkParentSelection (GameObject obj) {
  // Compares names, not references; the object must have a parent.
  for (int i=0;i<selectionFunctionsReference.selectedObjects.length;i++) if ((selectionFunctionsReference.selectedObjects[i] as GameObject).name == obj.transform.parent.name)return true;
  return false;
 }

 public void checkObjectVisibility (GameObject gm) { //recursive loop that checks to see if a parent is deselected and if so, turn off the child
  // Objects whose name contains "Pin" are skipped along with their subtrees. The checks run in
  // order: a fully hidden subtree gives one disableRender entry for the whole group without
  // descending; a fully transparent one gives one transparent entry; an object whose own renderer
  // is off gets disableRender; only otherwise are the children visited.
  if (gm.name.IndexOf("Pin") != -1) return;
  if (checkGroupVisibility ( gm )) {
   timelineStr += "{0||disableRender|" + gm.name + "}"; // turn off all renderers for selected object
  } else if (checkObjectTransparency ( gm )) {
   timelineStr += "{0||transparent|" + gm.name + "}";
  } else if (gm.renderer != null && !gm.renderer.enabled) {
   timelineStr += "{0||disableRender|" + gm.name + "}";
  } else {
   foreach (Transform child in gm.transform) checkObjectVisibility (child.gameObject);
  }
 }

 public bool checkGroupVisibility (GameObject gm) {
  // Returns true when no enabled renderer is reachable, descending only through renderer-less
  // objects. An object with a disabled renderer counts as hidden without its children being
  // checked, and a renderer-less object with no children counts as hidden. E.g. a renderer-less
  // group with children A (disabled) and B (enabled) returns false.
  bool finalresult = true;
  if (gm.renderer != null && gm.renderer.enabled) finalresult = false;
  else if (gm.renderer == null) {
   foreach (Transform child in gm.transform){
    if (!checkGroupVisibility(child.gameObject)) finalresult = false;
   }
  }
  return finalresult;
 }

 public bool checkObjectTransparency (GameObject gm) {
  // Returns true when the object is tagged "transObject" or has no renderer, and every child also
  // passes; an untagged object with a renderer is false. A renderer-less leaf passes here too, but
  // checkObjectVisibility tests for hidden first, so such a leaf is recorded as disableRender.
  bool finalresult = true;
  if (gm.tag == "transObject" || gm.renderer == null) {
   foreach (Transform child in gm.transform){
    if (!checkObjectTransparency(child.gameObject)) finalresult = false;
   }
  } else finalresult = false;
  return finalresult;
 }
}
