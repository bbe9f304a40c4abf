/*
 * Shows a DCCost in the UI: assigning Cost rewrites the text, its color and the currency icon
 * together, so the assigned value must not be null.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cost표시 컨트롤.
/// </summary>
public class DCCostControl : MonoBehaviour {
	
	public Image costType;
	public Text amountText;
	
	public int shortingLimit;
	
	private DCCost cost;
	public DCCost Cost{
		get 
		{
			return cost;
		}
		set
		{
			cost = value;
			
			if(cost.type == DCCostType.notAvailable)
			{
				amountText.text = "-";
				costType.gameObject.SetActive(false);
			}
			//free라면
			else if(cost.type == DCCostType.free)
			{
				amountText.text = "Free";
				costType.gameObject.SetActive(false);
			}
			else
			{
				// A shortingLimit of zero or less turns shortening off; otherwise N0 prints 12345
				// as 12,345 in the current culture.
				if(shortingLimit > 0 && cost.amount > shortingLimit)
					amountText.text = DCUtility.intToSimple(cost.amount, true);
				else 
					amountText.text = cost.amount.ToString("N0");
				
				amountText.color = (cost.type == DCCostType.gold) ? new Color(1f,0.86f,0f,1f) : new Color(0f,0.95f,1f,1f);
				costType.gameObject.SetActive(true);
				costType.sprite = SpriteProvider.Instance.GetSprite(cost.type.ToString());
				
				// Icons with preserveAspect keep their layout size.
				if(!costType.preserveAspect)
					costType.SetNativeSize();
			}
		}
	}
}
