/*
 * Recomputes screen-dependent layout only when the screen size, the quickviews flag or the
 * quickviews tab width has changed since the last run, or when forced. It builds a scaling matrix
 * from the intended design size, sets the main camera's viewport between the top and bottom bars,
 * then places and scales the joystick, the wheel and the quiz rectangle.
 */
using UnityEngine;

public partial class guiMenu : MonoBehaviour {
		public virtual void  reposition ( bool forceReposition  ){
		float giveWidth;
		float giveHeight;
		if ((lastHeight != Screen.height || lastWidth != Screen.width || quickviewsFlag != lastQuickviewsFlag || quickviewsTabWidth != lastQuickviewsTabWidth || forceReposition )){
				lastHeight=Screen.height;
				lastWidth=Screen.width;
				lastQuickviewsFlag = quickviewsFlag;
				lastQuickviewsTabWidth = quickviewsTabWidth;
				// The 27-pixel offset applies only in landscape with quiz mode off.
				if (ppOrientation >= 2 || testLandscape){
				if(isQuizModeActive==false){
				landscapeOffset = 27;
				} else {landscapeOffset = 0;}} else {
				landscapeOffset = 0;
				}
				// Matches the larger intended dimension to the screen's longer side, e.g. intended
				// 320 and 480 on a 960x640 screen gives 480x320 and scale ratios of 2 and 2.
				if (Screen.width >= Screen.height){
					giveWidth = Mathf.Max(intendedDimension1, intendedDimension2);
					giveHeight = Mathf.Min(intendedDimension1, intendedDimension2);
				} else {
					giveWidth = Mathf.Min(intendedDimension1, intendedDimension2);
					giveHeight = Mathf.Max(intendedDimension1, intendedDimension2);
				}
				scaleRatioX=Screen.width/giveWidth;
				scaleRatioY=Screen.height/giveHeight;
				Vector3 position = new Vector3(0,0,0);
				Quaternion rotation = Quaternion.Euler(0,0,0);
				Vector3 scale = new Vector3(scaleRatioX,scaleRatioY,1);
				transformMat = Matrix4x4.TRS(position, rotation, scale);
				// Camera.rect takes 0..1 viewport fractions, so pixel sizes are divided by the
				// screen size.
				float topBarHeightRatio = topBarHeight/(float)Screen.height;
				float bottomBarHeightRatio = bottomBarHeight/(float)Screen.height;
				float quickviewsTabWidthRatio = quickviewsTabWidth/(float)Screen.width;
				if(screenMode == "MAX"){
					if (quickviewsFlag && isQuizModeActive==false){

						mainScriptReference.mainCamera.camera.rect = new Rect(quickviewsTabWidthRatio,bottomBarHeightRatio,(1-quickviewsTabWidthRatio),1-topBarHeightRatio-bottomBarHeightRatio);

						mainScriptReference.p = new Vector3(((154-7)-quickviewsTabWidth)+ landscapeOffset*2,Screen.height-206,5);
						}
					else
					{

						mainScriptReference.mainCamera.camera.rect = new Rect(0,bottomBarHeightRatio,1,1-topBarHeightRatio-bottomBarHeightRatio);
						mainScriptReference.p = new Vector3(70+7,Screen.height-206,5);
					}

				}else{
					mainScriptReference.mainCamera.camera.rect = new Rect(0,0,1,1);
				}
				// The pixel position p, whose z of 5 is the depth, becomes a world point through
				// the GUI camera.
				mainScriptReference.q = mainScriptReference.GUICamera.camera.ScreenToWorldPoint(mainScriptReference.p);
				mainScriptReference.joystick.transform.position = mainScriptReference.q;

				// Scale shrinks as the screen grows, e.g. initScreenHeight 640 and height 1280
				// give 0.1125.
				mainScriptReference.joystick.transform.localScale = Vector3.one * (0.225f * mainScriptReference.initScreenHeight / Screen.height);
				mainScriptReference.wheel.guiTexture.pixelInset = new Rect(16,Screen.height-324,120,120);
				quizRect = new Rect(0,Screen.height-170,Screen.width,170);
				}
		}
}
