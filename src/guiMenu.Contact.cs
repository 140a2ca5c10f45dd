/*
 * Draws the menu's Contact panel with Unity's immediate-mode GUI, in two layouts: one with four
 * sections including a store-rating link, and one with three sections whose customer-service link
 * opens a web form. Each call rebuilds the layout from local constants, picks texture paths from
 * the retina flag and skin mode, and draws everything inside a group placed at the shared
 * contactRect. It then recomputes contactRect for the next call. Buttons report clicks only during
 * the GUI pass in which they are drawn, so a method must run on every OnGUI pass while the panel
 * is shown. The close button ends the panel by clearing the shared contactFlag.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class guiMenu : MonoBehaviour {

	/// <summary>
	/// Four-section layout: customer service opens a mail message, then rate, newsletter signup,
	/// and a "join us" block of five stacked social icons. The panel is 531 px tall and its bottom
	/// separator sits at y 504.
	/// </summary>
	public virtual void displayContactMacAppStore(Rect drawRegion){
		Rect contactCloseRegion = new Rect();

		float dropShadowWidth = 0;

		float contactRegionWidth = 0;
		float contactRegionHeight = 0;

		String smallFontStyleName = "";
		String contactFontStyleName = "";

		GUIStyle contactFontStyle;

		// The white body box starts at headerHeight (50), and the intro text starts at 1.5 times
		// that (75). faceBarHeight (30) is the title bar height and also the close button's
		// height.
		int headerHeight = 50;
		int faceBarHeight = 30;

		string displayContactIntro = "";

		// Each visible icon is 100 by 31. Its invisible hit area adds contactIconVerticalPadding
		// (15) on every side, giving 130 by 61. That width ends at x 20 + 130 = 150, which is
		// exactly where the inner vertical separator is drawn.
		int contactIconWidth = 100;
		int contactIconHeight = 31;
		int contactLabelOffset = 130;
		int contactPadding = 20;
		int contactIconVerticalPadding = 15;
		int contactLabelVerticalPadding = 15;
		int contactLabelHeaderVerticalOffset = 10;
		int contactLabelParaVerticalOffset = 32;

		// Section tops are 60 px apart (125, 185, 245, 305), so a 61 px hit area reaches the next
		// section's line. contactSectionHeight (504) is the y of the closing bottom line, not a
		// height. Section 4 gets 199 px because it holds five icons.
		int contactSection1Y = 125;
		int contactSection2Y = 185;
		int contactSection3Y = 245;
		int contactSection4Y = 305;
		int contactSectionHeight = 504;

		// Stays zero on every call and is added to every section y, so the whole grid could be
		// shifted vertically by changing this one value.
		int viewportOffset = 0;

		// These two strings form the texture paths. With retina on and skinMode "DARK", the signup
		// icon loads from "contact/global/retina/sign_up_dark"; with both off it loads from
		// "contact/global/standard/sign_up".
		string resolution = string.Empty;
		string skinModeExtender = string.Empty;
		
		if(retinaDisplay)
			resolution = "retina";
		else
			resolution = "standard";
		
		if(skinMode == "DARK")
			skinModeExtender = "_dark";
		else
			skinModeExtender = string.Empty;

		viewportOffset = 0;
		displayContactIntro = systemLoadingBarReference.uiTextHash["contact_us_intro"] as string;

		// With the quickviews tab shown, the panel is narrowed by quickviewsTabWidth and pushed
		// right by the same amount through dropShadowWidth. Example: Screen.width 1024 with a 200
		// px tab gives a panel 824 px wide starting at x 200. Both branches set the same style
		// names.
		if(quickviewsFlag){
			contactRegionWidth = Screen.width-quickviewsTabWidth;

			contactFontStyleName = "contactText";
			smallFontStyleName = "definitionHeader";

			dropShadowWidth = quickviewsTabWidth;
		}
		else{
			contactRegionWidth = Screen.width;

			contactFontStyleName = "contactText";
			smallFontStyleName = "definitionHeader";
		}

		// The group is opened with contactRect as it stood before this call; the rect is
		// recomputed a few lines below. A change in screen size or quickviews state therefore
		// moves the panel one call later. All coordinates inside the group are relative to its
		// top-left corner.
		GUI.BeginGroup(contactRect);
			// The close region is the 45 by 30 top-right corner of the title bar. For an 824 px
			// panel it spans x 779 to 824.
			contactCloseRegion = new Rect(contactRegionWidth-45, 0, 45, 30);

			// Builds a style from the one of that name in the current GUI skin, used only for the
			// title-bar caption.
			contactFontStyle = new GUIStyle (smallFontStyleName);

			contactRegionHeight = 531;
			
			// The bottom edge of the panel rests on top of the bottom bar. For example,
			// Screen.height 768 with a 40 px bottomBarHeight puts the top at 768 - 40 - 531 = 197.
			contactRect = new Rect(0+dropShadowWidth, Screen.height-bottomBarHeight-contactRegionHeight, contactRegionWidth, contactRegionHeight);

			// Title bar: a solid strip from x 70 to width - 70, a left cap texture at x 0 and a
			// right cap at width - 70. The right cap is loaded from a per-language folder, the
			// left from the global one. If Resources.Load finds no asset, the box shows no image.
			GUI.Box (new Rect (70, 0, contactRegionWidth-140, faceBarHeight), "", "blueBoxSolid");
			GUI.Box(new Rect(0,0,contactRegionWidth-140,faceBarHeight),Resources.Load("popups/global/"+texFolder+"/bar_left"+skinModeExtender) as Texture);
			GUI.Box(new Rect(contactRegionWidth-70,0,contactRegionWidth-140,faceBarHeight),Resources.Load("popups/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/bar_right"+skinModeExtender) as Texture);

			// The caption is drawn last, across the full bar width, so it sits over the bar
			// pieces.
			GUI.Box(new Rect(0, 0, contactRegionWidth, faceBarHeight), systemLoadingBarReference.uiTextHash["contact_us"] as string, contactFontStyle);

			// The body box reaches 531 px down from y 50, past the group's bottom edge; the group
			// clips the overflow.
			GUI.Box(new Rect(0, headerHeight, contactRegionWidth, contactRegionHeight), "", "definitionLandText");
			GUI.Box(new Rect(contactPadding, headerHeight, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["contact_us"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding, headerHeight*1.5f, contactRegionWidth, contactRegionHeight), displayContactIntro, contactFontStyleName);

			//Separator lines
			GUI.Box(new Rect(contactPadding, contactSection1Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			// Horizontal rules are 1 px high and run from x 20 to width - 20, one at each section
			// top plus the closing line.
			GUI.Box(new Rect(contactPadding, contactSection2Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			GUI.Box(new Rect(contactPadding, contactSection3Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			GUI.Box(new Rect(contactPadding, contactSection4Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			GUI.Box(new Rect(contactPadding, contactSectionHeight+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");

			//Vertical separator
			GUI.Box(new Rect(contactPadding, contactSection1Y+viewportOffset, 1, contactSectionHeight-contactSection1Y), "", "blueBoxSolid");
			// Vertical rules run from y 125 down 504 - 125 = 379 px, at x 20, at x 150 (splitting
			// icons from labels), and at width - 20.
			GUI.Box(new Rect(contactPadding+contactLabelOffset, contactSection1Y+viewportOffset, 1, contactSectionHeight-contactSection1Y), "", "blueBoxSolid");
			GUI.Box(new Rect(contactRegionWidth-contactPadding, contactSection1Y+viewportOffset, 1, contactSectionHeight-contactSection1Y), "", "blueBoxSolid");

			//1 - Customer Service
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection1Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/customer_service"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection1Y+viewportOffset, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+(contactIconVerticalPadding*2)),"","noBG"))
				Application.OpenURL("mailto:custserv@vendor.example?Subject=Message%20about%20Human%20Anatomy%20Atlas%202%20for%20PC/Mac");

			// The icon-plus-hit-area button pair above is joined with ||, so when the icon reports
			// a click the larger hit area is not evaluated on that pass. Labels start at x 20 + 15
			// + 130 = 165. The header sits 10 px below the section top and the paragraph 32 px
			// below it.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection1Y+contactLabelHeaderVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["cust_serv_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection1Y+contactLabelParaVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["cust_serv_para"] as string, contactFontStyleName);

			//2 - Rate Us
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection2Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/"+systemLoadingBarReference.currentLanguage+"/"+resolution+"/rate_us"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection2Y+viewportOffset, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+(contactIconVerticalPadding*2)),"","noBG"))
				Application.OpenURL("macappstore://itunes.apple.com/us/app/APP_NAME/idAPP_ID?mt=12");
			
			// The rate icon is the only icon loaded from a per-language folder; the other icons
			// come from "global".
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection2Y+contactLabelHeaderVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["rate_us_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection2Y+contactLabelParaVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["rate_us_para"] as string, contactFontStyleName);

			//3 - Signup
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/sign_up"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+viewportOffset, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+(contactIconVerticalPadding*2)),"","noBG"))
				Application.OpenURL("http://www.vendor.example/newslettersignup");
			
			// Signup labels use the same offsets from section 3's top (245): header at y 255,
			// paragraph at y 277.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection3Y+contactLabelHeaderVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["sign_up_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection3Y+contactLabelParaVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["sign_up_para"] as string, contactFontStyleName);

			//4 - Join Us
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection4Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/facebook"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection4Y+contactIconVerticalPadding+viewportOffset-12, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+15),"","noBG"))
				Application.OpenURL("http://www.facebook.com/examplevendor");

			// The five join-us icons stack 36 px apart: the 31 px icon height plus 5 px more per
			// row. From section 4's top at 305 they land at y 320, 356, 392, 428 and 464, so the
			// last one ends at 495, above the 504 rule. Each hit area starts 2 px above its icon.
			// The middle hit areas are 36 px tall, so neighbouring ones touch without overlapping.
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection4Y+contactIconHeight+contactIconVerticalPadding+viewportOffset+5, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/twitter"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection4Y+contactIconHeight+contactIconVerticalPadding+viewportOffset+3, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("https://twitter.com/intent/follow?original_referer=http%3A%2F%2Fwww.vendor.example%2F&region=follow_link&screen_name=examplevendor&source=followbutton&variant=2.0");

			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection4Y+contactIconHeight*2+contactIconVerticalPadding+viewportOffset+10, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/tumblr"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection4Y+contactIconHeight*2+contactIconVerticalPadding+viewportOffset+8, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("http://examplevendor.tumblr.com/");

			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection4Y+contactIconHeight*3+contactIconVerticalPadding+viewportOffset+15, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/quabevo"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection4Y+contactIconHeight*3+contactIconVerticalPadding+viewportOffset+13, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("http://www.vendor.example/");

			// The last hit area is 46 px tall (31 + 15), running from 462 to 508, so it extends
			// just past the bottom rule.
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection4Y+contactIconHeight*4+contactIconVerticalPadding+viewportOffset+20, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/youtube"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection4Y+contactIconHeight*4+contactIconVerticalPadding+viewportOffset+18, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+15),"","noBG"))
				Application.OpenURL("http://www.youtube.com/examplevendor");

			// The extra 70 px places the join-us header at 305 + 10 + 70 = 385, beside the middle
			// of the icon column rather than at the section top.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection4Y+contactLabelHeaderVerticalOffset+viewportOffset+70, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["join_us_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection4Y+contactLabelParaVerticalOffset+viewportOffset+70, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["join_us_para"] as string, contactFontStyleName);
			
			//Close buttons
			if(GUI.Button(contactCloseRegion, "", "noBG"))
				contactFlag = false;

			//Prevent menu peek-through
			if(GUI.Button(new Rect(0, 0, contactRegionWidth, contactRegionHeight), "", "noBG")){
				//Nothing really happens here
			}

		// The close button is drawn after all the links, and a full-panel button is drawn last.
		// Any click inside the panel that no earlier control took is consumed there, so it does
		// not reach controls drawn after this method.
		GUI.EndGroup();
	}

	/// <summary>
	/// Three-section layout: customer service opens a web request form, followed by newsletter
	/// signup and the join-us block. The rating section is left out, section 3 holds the five
	/// icons, and the panel is 471 px tall.
	/// </summary>
	public virtual void displayContact(Rect drawRegion){
		Rect contactCloseRegion = new Rect();

		float dropShadowWidth = 0;

		float contactRegionWidth = 0;
		float contactRegionHeight = 0;

		String smallFontStyleName = "";
		String contactFontStyleName = "";

		GUIStyle contactFontStyle;

		int headerHeight = 50;
		int faceBarHeight = 30;

		string displayContactIntro = "";

		int contactIconWidth = 100;
		int contactIconHeight = 31;
		int contactLabelOffset = 130;
		int contactPadding = 20;
		int contactIconVerticalPadding = 15;
		int contactLabelVerticalPadding = 15;
		int contactLabelHeaderVerticalOffset = 10;
		int contactLabelParaVerticalOffset = 32;
		
		int contactSection1Y = 125;
		int contactSection2Y = 185;
		int contactSection3Y = 245;
		// Here contactSection4Y is only the y of the closing bottom rule. The join-us block spans
		// 444 - 245 = 199 px, the same height as section 4 in the four-section layout.
		int contactSection4Y = 444;
		
		int viewportOffset = 0;

		string resolution;
		string skinModeExtender = "";


		// As in the four-section layout, resolution and the "_dark" suffix select texture folders
		// and file names.
		if(retinaDisplay)
			resolution = "retina";
		else
			resolution = "standard";

		if(skinMode == "DARK")
			skinModeExtender = "_dark";
		else
			skinModeExtender = "";


		viewportOffset = 0;
		displayContactIntro = systemLoadingBarReference.uiTextHash["contact_us_intro"] as string;

		// Panel width and x offset follow the quickviews tab exactly as in the four-section
		// layout.
		if(quickviewsFlag){
			contactRegionWidth = Screen.width-quickviewsTabWidth;

			contactFontStyleName = "contactText";
			smallFontStyleName = "definitionHeader";

			dropShadowWidth = quickviewsTabWidth;
		}
		else{
			contactRegionWidth = Screen.width;

			contactFontStyleName = "contactText";
			smallFontStyleName = "definitionHeader";
		}

		// As before, the group uses the contactRect left by the previous call, and the new value
		// below takes effect on the next one.
		GUI.BeginGroup(contactRect);
			contactCloseRegion = new Rect(contactRegionWidth-45, 0, 45, 30);

			contactFontStyle = new GUIStyle (smallFontStyleName);

			// Sixty px shorter than the four-section panel (531), matching the missing 60 px
			// rating section.
			contactRegionHeight = 471;
			
			// With a 768 px screen and a 40 px bottom bar, the top lands at 768 - 40 - 471 = 257.
			contactRect = new Rect(0+dropShadowWidth, Screen.height-bottomBarHeight-contactRegionHeight, contactRegionWidth, contactRegionHeight);

			GUI.Box (new Rect (70, 0, contactRegionWidth-140, faceBarHeight), "", "blueBoxSolid");
			GUI.Box(new Rect(0,0,contactRegionWidth-140,faceBarHeight),Resources.Load("popups/global/"+texFolder+"/bar_left"+skinModeExtender) as Texture);
			GUI.Box(new Rect(contactRegionWidth-70,0,contactRegionWidth-140,faceBarHeight),Resources.Load("popups/"+systemLoadingBarReference.currentLanguage+"/"+texFolder+"/bar_right"+skinModeExtender) as Texture);

			GUI.Box(new Rect(0, 0, contactRegionWidth, faceBarHeight), systemLoadingBarReference.uiTextHash["contact_us"] as string, contactFontStyle);

			GUI.Box(new Rect(0, headerHeight, contactRegionWidth, contactRegionHeight), "", "definitionLandText");
			GUI.Box(new Rect(contactPadding, headerHeight, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["contact_us"] as string, "boldContactText");
			// Unlike the four-section layout, the intro box is narrowed by the padding on both
			// sides, so wrapped intro text stays between x 20 and width - 20.
			GUI.Box(new Rect(contactPadding, headerHeight*1.5f, contactRegionWidth-contactPadding*2, contactRegionHeight), displayContactIntro, contactFontStyleName);

			//Separator lines
			GUI.Box(new Rect(contactPadding, contactSection1Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			// Four rules this time: the three section tops and the closing line at 444.
			GUI.Box(new Rect(contactPadding, contactSection2Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			GUI.Box(new Rect(contactPadding, contactSection3Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");
			GUI.Box(new Rect(contactPadding, contactSection4Y+viewportOffset, contactRegionWidth-(contactPadding*2), 1), "", "blueBoxSolid");

			//Vertical separator
			GUI.Box(new Rect(contactPadding, contactSection1Y+viewportOffset, 1, contactSection4Y-contactSection1Y), "", "blueBoxSolid");
			// Left and middle rules are 444 - 125 = 319 px long and end where the bottom rule
			// begins. The right rule gets one extra pixel (320) so it also covers the corner pixel
			// of that 1 px bottom rule.
			GUI.Box(new Rect(contactPadding+contactLabelOffset, contactSection1Y+viewportOffset, 1, contactSection4Y-contactSection1Y), "", "blueBoxSolid");
			GUI.Box(new Rect(contactRegionWidth-contactPadding, contactSection1Y+viewportOffset, 1, contactSection4Y-contactSection1Y+1), "", "blueBoxSolid");

			//1 - Customer Service
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection1Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/customer_service"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection1Y+viewportOffset, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+(contactIconVerticalPadding*2)),"","noBG"))
				Application.OpenURL("http://support.vendor.example/anonymous_requests/new");


			// Customer-service labels start at x 165, with the header at y 135 and the paragraph
			// at y 157.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection1Y+contactLabelHeaderVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["cust_serv_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection1Y+contactLabelParaVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["cust_serv_para"] as string, contactFontStyleName);


			//2 - Signup
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection2Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/sign_up"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection2Y+viewportOffset, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+(contactIconVerticalPadding*2)),"","noBG"))
				Application.OpenURL("http://www.vendor.example/newslettersignup");
			
			// The signup section moved up to section 2 (y 185), so its header is at 195 and its
			// paragraph at 217.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection2Y+contactLabelHeaderVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["sign_up_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection2Y+contactLabelParaVerticalOffset+viewportOffset, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["sign_up_para"] as string, contactFontStyleName);


			//3 - Join Us
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconVerticalPadding+viewportOffset, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/facebook"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+contactIconVerticalPadding+viewportOffset-12, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+15),"","noBG"))
				Application.OpenURL("http://www.facebook.com/examplevendor");

			// With section 3 at y 245, the icons stack at y 260, 296, 332, 368 and 404, 36 px
			// apart. The last one ends at 435, above the 444 rule. Hit areas again start 2 px
			// above each icon.
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconHeight+contactIconVerticalPadding+viewportOffset+5, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/twitter"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+contactIconHeight+contactIconVerticalPadding+viewportOffset+3, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("https://twitter.com/intent/follow?original_referer=http%3A%2F%2Fwww.vendor.example%2F&region=follow_link&screen_name=examplevendor&source=followbutton&variant=2.0");
			
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconHeight*2+contactIconVerticalPadding+viewportOffset+10, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/tumblr"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+contactIconHeight*2+contactIconVerticalPadding+viewportOffset+8, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("http://examplevendor.tumblr.com/");
			
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconHeight*3+contactIconVerticalPadding+viewportOffset+15, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/quabevo"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+contactIconHeight*3+contactIconVerticalPadding+viewportOffset+13, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+5),"","noBG"))
				Application.OpenURL("http://www.vendor.example/");

			// The final hit area runs from 402 to 448, 4 px past the bottom rule, like its
			// counterpart in the four-section layout.
			if(GUI.Button(new Rect(contactPadding+contactIconVerticalPadding, contactSection3Y+contactIconHeight*4+contactIconVerticalPadding+viewportOffset+20, contactIconWidth, contactIconHeight), Resources.Load("contact/global/"+resolution+"/youtube"+skinModeExtender) as Texture,"noBG") || GUI.Button(new Rect(contactPadding, contactSection3Y+contactIconHeight*4+contactIconVerticalPadding+viewportOffset+18, contactIconWidth+(contactIconVerticalPadding*2), contactIconHeight+15),"","noBG"))
				Application.OpenURL("http://www.youtube.com/examplevendor");

			// The 70 px shift puts the join-us header at 245 + 10 + 70 = 325 and the paragraph at
			// 347, beside the middle icons.
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection3Y+contactLabelHeaderVerticalOffset+viewportOffset+70, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["join_us_head"] as string, "boldContactText");
			GUI.Box(new Rect(contactPadding+contactIconVerticalPadding+contactLabelOffset, contactSection3Y+contactLabelParaVerticalOffset+viewportOffset+70, contactRegionWidth, contactRegionHeight), systemLoadingBarReference.uiTextHash["join_us_para"] as string, contactFontStyleName);


			//Close buttons
			if(GUI.Button(contactCloseRegion, "", "noBG"))
				contactFlag = false;

			//Prevent menu peek-through
			if(GUI.Button(new Rect(0, 0, contactRegionWidth, contactRegionHeight), "", "noBG")){
				//Nothing really happens here
			}

		// The close region and the full-panel click catcher above follow the same order as in the
		// four-section layout. Keep the catcher last so it takes only clicks that no link or the
		// close button used.
		GUI.EndGroup();
	}
}
