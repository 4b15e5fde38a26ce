/*
 * At start, prints the chosen analyticCategory value twice, directly and through ToString.
 */
using UnityEngine;

using AnalyticCategory = Analytics.Categories;

public class EnumTest : MonoBehaviour {

	public AnalyticCategory analyticCategory;

	void Start () {
		print (analyticCategory);
		print (analyticCategory.ToString () );
	}
		
}
