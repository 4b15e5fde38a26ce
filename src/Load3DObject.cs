/*
 * On the first Found only, loads the Resources prefab named prefabName as a child of this object
 * and logs it under the instance's name.
 */
using UnityEngine;

using AnalyticCategory = Analytics.Categories;

public class Load3DObject : MonoBehaviour {
	
	public string title;
	public string prefabName;
	public AnalyticCategory analyticCategory;
	private bool activated;
	
	void Found(){
		if(!activated){
			activated = true;
			GameObject newObj = Instantiate(Resources.Load(prefabName)) as GameObject;
			newObj.transform.parent = transform;
			Analytics.instance.LoadAR(analyticCategory.ToString(), title+" "+newObj.name);
		}
	}
		
}
