/*
 * Extension and static helpers shared by NGUI screens and the 3D scene: reparenting and hiding
 * objects, greying out buttons, loading prefabs from Resources, creating UI prefabs under the UI
 * camera, and converting positions between the NGUI camera and Camera.main. Most methods stand
 * alone; uiFollowObj builds on uiLayOnObj, and the generic createUI delegates to the string
 * version.
 */
using UnityEngine;

public static class CommonUI
{
	// obj is the parent
	public static void addChild(this GameObject obj, GameObject child)
	{
		if(null == obj)
		{
			Debug.LogError("CommonUI.addChild=> parent is null");
			return;
		}
		
		if(null == child)
		{
			Debug.LogError("CommonUI.addChild=> child is null");
			return;
		}
		
		// Assigning transform.parent keeps the child's world scale by rewriting its local scale,
		// so the original local scale is saved here and restored afterwards; position and rotation
		// are instead reset to the parent's origin.
		Vector3 scale = child.transform.localScale;
		
		child.transform.parent = obj.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localEulerAngles = Vector3.zero;
		child.transform.localScale = scale;
	}

	public static void setVisible(this GameObject obj, bool val)
	{
		if(val)
		{
			// Hiding is done by zero scale, so the object stays active and its scripts keep
			// running; showing always restores scale 1, not any earlier scale.
			obj.transform.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			obj.transform.localScale = Vector3.zero;
		}
	}

	public static void enableButton(this GameObject obj, bool ena, bool recursively = false)
	{
		// Disabling turns off the press-scale and click-sound effects and tints grey; enabling
		// restores white.
		UIButtonScale buttonScale = obj.GetComponent<UIButtonScale>();
		if(buttonScale != null)
		{
			buttonScale.enabled = ena;
		}
			
		UIPlaySound clickSound = obj.GetComponent<UIPlaySound>();
		if(clickSound != null)
		{
			clickSound.enabled = ena;
		}

		// The recursive form tints every active sprite and label below obj.
		if(recursively)
		{
			UISprite[] spriteList = obj.GetComponentsInChildren<UISprite>();
			if(spriteList != null)
			{
				foreach(UISprite mysprite in spriteList)
				{
					if(ena)
					{
						mysprite.color = Color.white;
					}
					else
					{
						mysprite.color = Color.gray;
					}
				}
			}
			
			UILabel[] labelList = obj.GetComponentsInChildren<UILabel>();
			if(labelList != null)
			{
				foreach(UILabel label in labelList)
				{
					if(ena)
					{
						label.color = Color.white;
					}
					else
					{
						label.color = Color.gray;
					}
				}
			}
		}
		else
		{
			UISprite sprite = obj.GetComponent<UISprite>();
			if(sprite != null)
			{
				if(ena)
				{
					sprite.color = Color.white;
				}
				else
				{
					sprite.color = Color.gray;
				}
			}
		}
	}

	// load the model from project
	public static GameObject loadPrefabFromAssetBundle(string subFolder, string prefabName)
	{
		string path = string.Format("bundles/{0}/Prefabs/{1}", subFolder, prefabName);
		GameObject prefab = Resources.Load(path) as GameObject;
		if(null != prefab)
		{
			resetPrefabShader(prefab);
		}
		return prefab;
	}

	public static GameObject loadCharacterModelFromAssetBundle(int modelId, int color)
	{
		GameObject go = null;
		// The model id appears twice: modelId 5 with color 2 loads
		// bundles/Character/5/5Color2@Prefab.
		string path = string.Format("bundles/Character/{0}/{0}Color{1}@Prefab", modelId, color);
		go = Resources.Load(path) as GameObject;
		if(null != go)
		{
			resetPrefabShader(go);
		}

		return go;
	}

	public static void resetPrefabShader(GameObject prefab)
	{
	}

	public static T createUI<T>(string prefabName = null, GameObject parent = null)
	{
		// With no name given, the prefab is looked up by the component type's name, so the default
		// only works when the prefab shares its main component's name.
		if(null == prefabName)
		{
			prefabName = typeof(T).Name;
		}
		
		GameObject obj = createUI(prefabName, parent);
		if(null == obj) return default(T);
		
		T cmp = obj.GetComponent<T>();
		return cmp;
	}
	
	public static GameObject createUI(string prefabName, GameObject parent = null)
	{
		string path = string.Format("Prefab/UI/{0}", prefabName);
		GameObject prefab = Resources.Load(path) as GameObject;
		if(null == prefab) return null;
		// Without a parent, the instance goes under the NGUI camera's object.
		if(null == parent) parent = UICamera.mainCamera.gameObject;
		GameObject go = NGUITools.AddChild(parent, prefab);
		return go;
	}

	public static void changeNumberTo(this UILabel label, long to, float duration, float preDly = 0)
	{
		// An existing LabelNumberChange on the label is reused, so a new call restarts the count
		// from the label's current text.
		LabelNumberChange lbc = NGUITools.AddMissingComponent<LabelNumberChange>(label.gameObject);
		lbc.startChange(to, duration, preDly);
	}

	public static Vector3 uiPosTo3dPos(Vector3 uiPos)
	{
		Vector3 screenPoint = UICamera.mainCamera.WorldToScreenPoint(uiPos);
		// Depth 4 places the result four world units in front of Camera.main, at the same screen
		// spot as the UI point.
		screenPoint.z = 4;//to put it a little away of the camera
		screenPoint = Camera.main.ScreenToWorldPoint(screenPoint);
		
		return screenPoint;
	}

	public static void changeLayer(this GameObject obj, int layer, bool recursively)
	{
		obj.layer = layer;
		if(recursively)
		{
			foreach(Transform tf in obj.transform)
			{
				changeLayer(tf.gameObject, layer, true);
			}
		}
	}
	public static void uiLayOnObj(GameObject ui, GameObject obj3d)
	{
		// OverlayPosition moves the widget onto the object's screen position; z is then zeroed so
		// the widget stays on the UI plane.
		NGUIMath.OverlayPosition(ui.transform, obj3d.transform.position, Camera.main, UICamera.mainCamera);
		Vector3 tmpPos = ui.transform.localPosition;
		tmpPos.z = 0;
		ui.transform.localPosition = tmpPos;
	}

	public static void uiFollowObj(GameObject ui, GameObject obj3d)
	{
		uiLayOnObj(ui, obj3d);
		UIFollowTarget uft = NGUITools.AddMissingComponent<UIFollowTarget>(ui);
		uft.target = obj3d.transform;
		uft.uiCamera = UICamera.mainCamera;
		uft.gameCamera = Camera.main;
	}

	public static bool isLastTouchHitAnything()
	{
		if((UICamera.selectedObject != null) && (UICamera.selectedObject != UICamera.fallThrough))
		{
			return true;
		}
		return false;
	}

	public static Vector2 getUIRootSize()
	{
		UIRoot uir = UIRoot.list[0];
		if(uir != null)
		{
			// Width is scaled to NGUI's virtual height: activeHeight 720 on a 1920x1080 screen
			// gives ratio 0.667 and size 1280x720.
			float ratio = (float)uir.activeHeight / Screen.height;
			int width = Mathf.RoundToInt(Screen.width * ratio);
			int height = Mathf.RoundToInt(uir.activeHeight);
			Vector2 size = new Vector2(width, height);
			return size;
		}
		return Vector2.zero;
	}

	public static bool isObjectInView(GameObject obj)
	{
		Vector3 pos = Camera.main.WorldToViewportPoint(obj.transform.position);
		if(pos.x < 0f || pos.x > 1f || pos.y < 0f || pos.y > 1f || pos.z < 0f)
		{
			return false;
		}
		return true;
	}

    public static void xlookAt(this GameObject obj, Vector3 worldPos)
    {
        obj.transform.LookAt(worldPos);
        // LookAt aims local +Z at the target; turning -90 degrees about Y then leaves local +X
        // facing it.
        obj.transform.Rotate(new Vector3(0, -90f, 0f));
    }

    public static Vector3 get3rdPointWithY(Vector3 p1, Vector3 p2, float y, bool snip = false)
    {
        // Intersects the line through p1 and p2 with the horizontal plane at height y: p1 (0,0,0),
        // p2 (2,4,6) and y 2 give (1,2,3).
        float x = p1.x + (p2.x - p1.x) * (y - p1.y) / (p2.y - p1.y);
        float z = p1.z + (p2.z - p1.z) * (y - p1.y) / (p2.y - p1.y);
        if(snip)
        {
            return new Vector3(Mathf.RoundToInt(x), Mathf.RoundToInt(y), Mathf.RoundToInt(z));
        }
        return new Vector3(x, y, z);
    }
}
