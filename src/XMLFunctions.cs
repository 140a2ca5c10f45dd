/*
 * Prepares a freshly loaded object hierarchy for display by walking it depth first from xmlGen,
 * which clears earlier state, records the root, then recurses through buildChildren. Inner nodes
 * go through buildG and leaves through buildM; both end in addToGamObjHash, which files each
 * object under the text after "~" in its name and gives matching materials a bump shader and
 * normal map. Leaves are also tagged and passed to LoadingFunctions for their colour. The two
 * hashtables and componentSkipper are shared across these calls, and Awake must run first because
 * every pass reads the references it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps two lookups that other scripts can read after each load: gameobjectIDHash from name suffix
/// to GameObject, and shaderHash from material name to shader; xmlGen is the method here that
/// resets and refills them.
/// </summary>
[Serializable]
public class XMLFunctions : MonoBehaviour
{
    /// <summary>
    /// These are components on the same GameObject, looked up by type name in Awake;
    /// addToGamObjHash reads the bump shader from mainScriptReference, and buildM hands leaves to
    /// loadingFunctionsReference.
    /// </summary>
    private Main_VB mainScriptReference;
    private LoadingFunctions loadingFunctionsReference;
    private UtilityFunctions utilityFunctionsReference;
    private systemLoadingBar systemLoadingBarReference;
    /// <summary>
    /// Counts completed xmlGen passes, starting at 0; xmlGen passes its current value down through
    /// buildChildren to buildM.
    /// </summary>
    private int firstTime;
    /// <summary>
    /// Filled by addToGamObjHash with one entry per distinct material name seen, holding that
    /// material's shader after any swap; a later material with the same name replaces the earlier
    /// entry.
    /// </summary>
    public Hashtable shaderHash;
    /// <summary>
    /// Maps the part of an object's name after its first "~" to the GameObject; xmlGen also treats
    /// a non-zero count here as the sign that an earlier load must be cleared.
    /// </summary>
    public Hashtable gameobjectIDHash;
    /// <summary>
    /// Zero at the start of each xmlGen; buildChildren sets it to 1 at the first node with children
    /// that is not named "Saved Views", so that node, normally the root already recorded by xmlGen,
    /// skips buildG.
    /// </summary>
    private int componentSkipper;
    private UnityScript.Lang.Array initMessages;
    private int chunkCount;
    private string xmlStr;
    /// <summary>
    /// Counts every buildChildren call; nothing here resets it, so it keeps growing across loads.
    /// </summary>
    public int childloop;
    
    /// <summary>
    /// Fills the references and the empty collections that every later method relies on, so it has
    /// to run before the first xmlGen.
    /// </summary>
    public virtual void  Awake()
    {
        // The string overload of GetComponent returns null when the named component is missing
        // from this GameObject, and later calls through that reference then fail.
        mainScriptReference = (Main_VB) GetComponent("Main_VB");
        loadingFunctionsReference = (LoadingFunctions) GetComponent("LoadingFunctions");
        utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
        // GameObject.Find returns null if no active object has this name, so the next line would
        // throw and Awake would stop before the hashtables are created.
        GameObject mainProgressBar = GameObject.Find("systemLoadBarFill");
        systemLoadingBarReference = (systemLoadingBar) mainProgressBar.GetComponent("systemLoadingBar");
        // Creating the collections here lets xmlGen read gameobjectIDHash.Count safely on its
        // first call.
        initMessages = new UnityScript.Lang.Array();
        shaderHash = new Hashtable();
        gameobjectIDHash = new Hashtable();
    }
    
    /// <summary>
    /// Returns only the direct children of rootObject, not deeper descendants, as an array ordered
    /// by NameComparer; a null rootObject gives an empty array rather than an error.
    /// </summary>
    public virtual UnityScript.Lang.Array loopTransforms(GameObject rootObject)
    {
        UnityScript.Lang.Array returnTransforms = new UnityScript.Lang.Array();
        if ((rootObject != null)) {
            ArrayList tempNames = new ArrayList();
            // Iterating a Transform yields its immediate children in hierarchy order, and the sort
            // below then reorders them.
            foreach (Transform childSearchNode in rootObject.transform){
                tempNames.Add(childSearchNode);
            }
            tempNames.Sort(new NameComparer());
            // The sorted ArrayList is copied into a new UnityScript array, which replaces the
            // empty one made above.
            returnTransforms = new UnityScript.Lang.Array((IEnumerable) tempNames);
        }
        return returnTransforms;
    }
    
    /// <summary>
    /// Recursive depth-first pass: a node with children may be recorded via buildG, and then each
    /// child is visited in hierarchy order; a node without children goes to buildM. Example: root R
    /// with child A (which has child a1) and leaf child B gives R skipped by componentSkipper, then
    /// buildG(A), buildM(a1), buildM(B).
    /// </summary>
    public virtual void  buildChildren(Transform node, int firstTime, int closeGroup)
    {
        childloop++;
        //Children
        if (node.childCount > 0) {
            // Once componentSkipper is 1, every inner node is recorded. A node named "Saved Views"
            // is recorded even while the flag is still 0 and does not use up the skip, so the next
            // inner node is the one skipped.
            if ((componentSkipper != 0) || (node.name == "Saved Views")) {
                buildG(node);
            } else
                componentSkipper = 1;
            // Nested calls pass 1 for closeGroup; only the root call from xmlGen passes 0.
            foreach (Transform transTemp in node){
                buildChildren(transTemp, firstTime, 1);
            }
        }
        //NoChildren
        if (node.childCount < 1) {
            buildM(node, firstTime);
        }
        
    }
    
    /// <summary>
    /// Entry point for one load: it resets state left by a previous load, records rootObject, walks
    /// its hierarchy, gathers renderers and then advances the pass counter. The renderer list is
    /// taken after the walk, so it reflects the hierarchy as this pass left it.
    /// </summary>
    public virtual void  xmlGen(GameObject rootObject)
    {
        // A non-empty ID table is the only sign of a previous load checked here; if that load
        // recorded no IDs, shaderHash and initMessages keep their old contents.
        if (gameobjectIDHash.Count > 0) {
            initMessages = new UnityScript.Lang.Array();
            shaderHash = new Hashtable();
            gameobjectIDHash = new Hashtable();
            // Dropping this reference before UnloadUnusedAssets lets assets that only the old
            // renderer list still pointed to count as unused.
            mainScriptReference.allRenderers = null;
            Resources.UnloadUnusedAssets();
        }
        mainScriptReference.loadingObject = rootObject;
        // Must be reset before buildChildren so that the first inner node of this load is skipped,
        // since the flag is still 1 from any earlier pass.
        componentSkipper = 0;
        // The root is recorded here directly, and buildChildren skips buildG for it, so a root
        // with children is processed once. A root with no children is sent to buildM as well, so
        // addToGamObjHash runs on it a second time.
        addToGamObjHash(rootObject.transform);
        buildChildren(rootObject.transform, firstTime, 0);
        // Gathers renderers under the GameObject holding this script, not under rootObject; this
        // overload returns only components on active objects, including this GameObject's own
        // renderer.
        mainScriptReference.allRenderers = this.gameObject.GetComponentsInChildren(typeof(Renderer));
        // Incremented after the walk, so buildChildren and buildM receive 0 during the first load,
        // 1 during the second, and so on.
        firstTime++;
    }
    
    /// <summary>
    /// Inner nodes are only recorded and have their materials processed; unlike leaves, they keep
    /// their tag and get no colour setup.
    /// </summary>
    public virtual void  buildG(Transform buildNow)
    {
        addToGamObjHash(buildNow);
    }
    
    /// <summary>
    /// Leaf handling happens in this order: record the object and process its materials, then tag
    /// it, then let LoadingFunctions set its colour.
    /// </summary>
    public virtual void  buildM(Transform buildNow, int firstTime)
    {
        addToGamObjHash(buildNow);
        // Unity throws if this tag is not defined in the project's tag list, and that would end
        // the whole walk.
        buildNow.gameObject.tag = "xmlObject";
        loadingFunctionsReference.initIndividualColor(buildNow.gameObject);
    }
    
    /// <summary>
    /// Does two jobs for one object: it records the object by name suffix and adjusts its
    /// renderer's materials. An object with no parent, or whose direct parent is named "Body", is
    /// left untouched by both.
    /// </summary>
    public virtual void  addToGamObjHash(Transform objectTransform)
    {
        // The first test uses Unity's bool conversion, which is false for a missing parent. Only
        // the direct parent's name is compared, so deeper descendants of "Body" still pass.
        if (objectTransform.parent && objectTransform.parent.name != "Body") {
            String fullName = objectTransform.gameObject.name;
            // Only the first "~" counts: "Heart~42" gives index 5 and the key "42", and "A~B~C"
            // gives "B~C". Names with no "~" get no ID entry, but their materials are still
            // processed.
            int theIndex = fullName.IndexOf("~");
            if ((theIndex != -1)) {
                // Length minus (index + 1) takes everything after the "~"; for "Heart~42" that is
                // 8 - 6 = 2 characters.
                String cleanName = fullName.Substring(theIndex + 1, (fullName.Length) - ((theIndex + 1)));
                // Indexer assignment replaces any earlier object with the same suffix instead of
                // throwing, so when suffixes repeat, the last object visited wins.
                gameobjectIDHash[cleanName] = objectTransform.gameObject;
            }
            // Objects without a renderer are only recorded.
            if ((objectTransform.renderer != null)) {
                // Reading renderer.materials gives this renderer its own material instances, which
                // Unity names with a " (Instance)" suffix; that is why every name compared below
                // ends that way. Changes made through these entries affect this renderer only.
                for (int matTrack = 0; matTrack < objectTransform.renderer.materials.Length; matTrack++) {
                    // Each test is an exact, case-sensitive match against a fixed list of material
                    // names. A match swaps in Main_VB's bump shader and loads a normal map from a
                    // Resources path into "_BumpMap"; a name that matches none keeps its shader
                    // and textures.
                    if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Abdomen (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Abdomen_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Arm_and_Hand (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Arm_and_Hand_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Front_of_Neck_Inner_Back (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Front_of_Neck_Inner_Back_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Head_Muscles (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Head_Muscles_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Inner_Hip_Diaphragm (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Inner_Hip_Diaphragm_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Inner_Torso_Side_of_Ribs (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Inner_Torso_Side_of_Ribs_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Lower_Leg (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Lower_Leg_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Missing_Muscles (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Missing_Muscles_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Pec_and_Back_of_Neck (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Pec_and_Back_of_Neck_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Muscles_Atlas-Upper_Leg (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/muscular/Upper_Leg_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Cartilage and Discs (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Cartilage_and_Discs_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Femur (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Femur_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Fibula (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Fibula_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Foot_Bones (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Foot_Bones_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Hand_Bones (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Hand_Bones_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Hip (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Hip_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Mandible (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Mandible_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Ribcage (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Ribcage_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Sacrum_Lower_Spine (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Sacrum_Lower_Spine_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Shoulder_Arm (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Shoulder_Arm_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Skull_Back (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Skull_Back_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Skull_Front (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Skull_Front_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Skull_Inner (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Skull_Inner_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Spine_Upper (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Spine_Upper_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Skeletal_Ligaments_Atlas-Tibia (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/skeletal/Tibia_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Aorta (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Aorta_low_poly_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Internal Components (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Internal_Components_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Left_Atrium (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Left_atrium_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Myocardium Front (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Myocardium_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Right_Atrium (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Right_atrium_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Circulatory_Atlas-Ventricles (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/circulatory/Ventricles_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Duodenum Posterior Texture (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Intestine_Diiffuse_512_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Exporting liver#Map (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Liver_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Inner Oblique Stomach (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach-Oblique-Muscle_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Middle Muscle Stomach (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach-Circular-Muscle_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Outer Long Stomach (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach-Long-Muscle_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Pancreas Burned#255_255_255_0 (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Pancreas_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Pancreas cut surface#225_225_225_0 (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Pancreas-Texture-1_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Salivary glands (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Glands_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Stomach 3 Inner Segments (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomac_Inner_Parts_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Stomach front cap layers (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Stomach Inner Oblique (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach-Oblique-Muscle_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Stomach Middle segment (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach-Circular-Muscle_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Digestive_Atlas-Stomach Posterior Cap (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/digestive/Stomach_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Endocrine_Atlas-Adrenal gland (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/endocrine/Adrenal_Glands_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Endocrine_Atlas-Thyroid (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/endocrine/Thyroid_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Lymphatic_Atlas-Spleen (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/lymphatic/Spleen_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Lymphatic_Atlas-Thymus (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/lymphatic/Thymus_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Nervous_Atlas-Cerebellum Arbor Vitae (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/nervous/Cerebellum_Arbor_Vitae_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Nervous_Atlas-Cerebellum (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/nervous/Cerebellum_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Nervous_Atlas-Cerebrum (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/nervous/Cerebrum_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Reproductive_Atlas-Breast Tissue (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/reproductive/Breast_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Reproductive_Atlas-Ovary (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/reproductive/Ovary_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Reproductive_Atlas-Prostate (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/reproductive/Prostate_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Reproductive_Atlas-Teste (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/reproductive/Teste_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Respiratory_Atlas-Lungs (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/respiratory/Lungs_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Respiratory_Atlas-Trachea#255_255_255_50 (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/respiratory/Trachea_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Urinary_Atlas-Kidney Slice#255_255_255_0 (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/urinary/Kidney_NM"));
                    } else if ((objectTransform.renderer.materials[matTrack].name) == "Urinary_Atlas-A_Pyramids (Instance)") {
                        objectTransform.renderer.materials[matTrack].shader = mainScriptReference.bumpSecretShader;
                        objectTransform.renderer.materials[matTrack].SetTexture("_BumpMap", (Texture) Resources.Load("normal_maps/urinary/Pyramids_NM"));
                    }
                    // Runs for every material, not only those swapped above, so a material whose
                    // shader already had this name is adjusted as well.
                    if (objectTransform.renderer.materials[matTrack].shader.name == "Secret-Mobile-Bumped Specular (1 Directional Light)") {
                        // Sets red, green and blue all to the old red value times 0.288, and alpha
                        // to 1 by Color's default. For example, a red of 1.0 becomes grey 0.288;
                        // the result is written back, so a second pass over the same material
                        // scales it again to about 0.083.
                        objectTransform.renderer.materials[matTrack].SetColor("_SpecColor", new Color(objectTransform.renderer.materials[matTrack].GetColor("_SpecColor").r * 0.288f, objectTransform.renderer.materials[matTrack].GetColor("_SpecColor").r * 0.288f, objectTransform.renderer.materials[matTrack].GetColor("_SpecColor").r * 0.288f));
                    }
                    // Stored after any swap, so the table holds the final shader, keyed by the
                    // instance name including " (Instance)".
                    shaderHash[(objectTransform.renderer.materials[matTrack]).name] = objectTransform.renderer.materials[matTrack].shader;
                }
            }
        }
    }
}
