using System;
using UnityEngine;

/// <summary>
/// Applies a car's parts to this GameObject. The item set is loaded from Resources as
/// "&lt;owner&gt;_items" and instantiated, so selections stay on this copy and never touch the
/// shared asset.
/// </summary>
public class Customize : MonoBehaviour
{
	public ItemsData Data
	{
		get
		{
			if (this.data == null)
			{
				global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
				this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
				this.data.owner = this.owner;
			}
			// Instantiate throws on a null asset, so this branch is reached only when the
			// instantiated copy is itself null.
			if (this.data == null)
			{
				Debug.LogError("no items for " + this.owner);
				return null;
			}
			return this.data;
		
	}
}

	private void OnNetworkInstantiate(NetworkMessageInfo info)
	{
		// Group 10 lets this car's messages be enabled or paused separately from other network
		// groups.
		base.networkView.group = 10;
		if (base.networkView.isMine)
		{
			this.DoCustomize();
			string arg = this.Dump();
			// OthersBuffered keeps the call on the server, so players who join later still receive
			// this car's setup.
			base.networkView.RPC("receiveCustomizeCar", RPCMode.OthersBuffered, new object[]
			{
				this.owner,
				arg
			});
		}
	}

	[RPC]
	private void receiveCustomizeCar(string owner, string dataString)
	{
		// The owner is set before loading, so the item set matches the sender's car model and not
		// the local default.
		this.owner = owner;
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(owner + "_items", typeof(global::ItemsData));
			// This is the only loader that checks the asset before Instantiate. A remote car with
			// an unknown model is logged and left with its default parts.
			if (itemsData == null)
			{
				Debug.LogError("no items for " + owner);
				return;
			}
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = owner;
		}
		this.SetCustomize(dataString);
	}

	private void Awake()
	{
	}

	/// <summary>
	/// Looks up by numeric id and stamps the item with this car's owner. It is used for AI upgrade
	/// levels.
	/// </summary>
	private global::Item getItem(string category, int id)
	{
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		if (this.data == null)
		{
			return null;
		}
		global::Item item = this.data.GetItem(category, id);
		if (item != null)
		{
			item.owner = this.owner;
		}
		return item;
	}

	public global::Item GetItem(string category)
	{
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		global::Item item = this.data.GetSelectedItem(category);
		if (item == null)
		{
			// When nothing is selected, the first free item is used, so a new player still gets a
			// full car.
			item = this.data.getFirsFreeItem(category);
		}
		return item;
	}

	private void Start()
	{
	}

	public void SetItemWhichContains(string category, string val)
	{
		// The owner falls back first to the saved body model and then to the first car in
		// "carsList". The same chain is repeated in every public entry point.
		if (this.owner == string.Empty)
		{
			this.owner = PlayerPrefsWrapper.GetString("car_body_model", string.Empty);
		}
		if (this.owner == string.Empty)
		{
			CarListData carListData = Resources.Load("carsList", typeof(CarListData)) as CarListData;
			this.owner = carListData.cars[0].model;
		}
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		global::Item item = null;
		// The AI ignores saved selections and picks a random match, and its choice is never
		// selected, so the player's saved setup stays untouched.
		if (!this.isAI)
		{
			item = this.data.GetSelectedItemWhichContains(category, val);
		}
		if (this.isAI || item == null)
		{
			item = this.data.GetRandomItemWhichContains(category, val);
		}
		if (item != null)
		{
			if (!this.isAI)
			{
				item.Select();
			}
			item.Change(base.gameObject);
		}
	
}

	/// <summary>
	/// Parts are applied in a fixed order and "OnCustomizeFinished" is sent at the end. Listeners
	/// can assume every category has been applied by then.
	/// </summary>
	public void DoCustomize()
	{
		if (this.owner == string.Empty)
		{
			this.owner = PlayerPrefsWrapper.GetString("car_body_model", string.Empty);
		}
		if (this.owner == string.Empty)
		{
			CarListData carListData = Resources.Load("carsList", typeof(CarListData)) as CarListData;
			this.owner = carListData.cars[0].model;
		}
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		string[] categories = this.data.GetAllCategories();
		global::Item item = null;
		if (!this.isAI)
		{
			item = this.data.GetSelectedItem("exhaust");
		}
		if (this.isAI || item == null)
		{
			item = this.data.getFirsFreeItem("exhaust");
		}
		if (item != null)
		{
			if (!this.isAI)
			{
				item.Select();
			}
			item.Change(base.gameObject);
		}
		global::Item item2 = null;
		if (!this.isAI)
		{
			item2 = this.data.GetSelectedItem("bodyTexture");
		}
		if (this.isAI || item2 == null)
		{
			item2 = this.data.getFirsFreeItem("bodyTexture");
		}
		if (item2 != null)
		{
			if (!this.isAI)
			{
				item2.Select();
			}
			item2.Change(base.gameObject);
		}
		global::Item item3 = null;
		if (!this.isAI)
		{
			item3 = this.data.GetSelectedItem("racer");
		}
		if (this.isAI || item3 == null)
		{
			item3 = this.data.getFirsFreeItem("racer");
		}
		if (item3 != null)
		{
			if (!this.isAI)
			{
				item3.Select();
			}
			item3.Change(base.gameObject);
		}
		global::Item item4 = null;
		if (!this.isAI)
		{
			item4 = this.data.GetSelectedItem("physics");
		}
		// An AI with upgrade -1 falls through to the first free item. Any other value picks that
		// id directly, and getItem returns null if the id is missing, which leaves physics
		// unchanged.
		if (this.isAI && this.upgrade != -1)
		{
			item4 = this.getItem("physics", this.upgrade);
		}
		else if (item4 == null)
		{
			item4 = this.data.getFirsFreeItem("physics");
			// This is reached only when no level was forced, so the car is recorded as level 0.
			this.upgrade = 0;
		}
		if (item4 != null)
		{
			if (!this.isAI)
			{
				item4.Select();
			}
			// values[0..2] are percent boosts for motor, forward grip and sideways grip. For
			// example, a value of 15 multiplies by 1.15. The multipliers compound, so calling this
			// twice on one car boosts it twice.
			int num = int.Parse(item4.values[0]);
			int num2 = int.Parse(item4.values[1]);
			int num3 = int.Parse(item4.values[2]);
			CarControl component = base.GetComponent<CarControl>();
			if (component)
			{
				component.ForwardWheelFriction.grip = component.ForwardWheelFriction.grip * (1f + (float)num2 * 0.01f);
				component.SidewaysWheelFriction.grip = component.SidewaysWheelFriction.grip * (1f + (float)num3 * 0.01f);
				component.SidewaysWheelFriction.gripRange = component.SidewaysWheelFriction.gripRange * (1f + (float)num3 * 0.01f);
				component.motorPerformancePeak = component.motorPerformancePeak * (1f + (float)num * 0.01f);
			}
		}
		global::Item item5 = null;
		if (!this.isAI)
		{
			item5 = this.data.GetSelectedItem("tyreMesh");
		}
		if (this.isAI && this.upgrade != -1)
		{
			item5 = this.getItem("tyreMesh", this.upgrade);
		}
		else if (item5 == null)
		{
			item5 = this.data.getFirsFreeItem("tyreMesh");
		}
		if (item5 != null)
		{
			if (!this.isAI)
			{
				item5.Select();
			}
			item5.Change(base.gameObject);
		}
		global::Item item6 = null;
		if (!this.isAI)
		{
			item6 = this.data.GetSelectedItem("tyreTexture");
		}
		if (this.isAI || item6 == null)
		{
			item6 = this.data.getFirsFreeItem("tyreTexture");
		}
		if (item6 != null)
		{
			if (!this.isAI)
			{
				item6.Select();
			}
			item6.Change(base.gameObject);
		}
		global::Item item7 = null;
		if (!this.isAI)
		{
			item7 = this.data.GetSelectedItem("lights");
		}
		if (this.isAI || item7 == null)
		{
			item7 = this.data.getFirsFreeItem("lights");
		}
		if (item7 != null)
		{
			if (!this.isAI)
			{
				item7.Select();
			}
			item7.Change(base.gameObject);
		}
		global::Item item8 = null;
		if (!this.isAI)
		{
			item8 = this.data.GetSelectedItem("engineMesh");
		}
		if (this.isAI && this.upgrade != -1)
		{
			item8 = this.getItem("engineMesh", this.upgrade);
		}
		else if (item8 == null)
		{
			item8 = this.data.getFirsFreeItem("engineMesh");
		}
		if (item8 != null)
		{
			if (!this.isAI)
			{
				item8.Select();
			}
			item8.Change(base.gameObject);
		}
		base.gameObject.SendMessage("OnCustomizeFinished");
	
}

	public void DoRandomCustomize()
	{
		if (this.owner == string.Empty)
		{
			this.owner = PlayerPrefsWrapper.GetString("car_body_model", string.Empty);
		}
		if (this.owner == string.Empty)
		{
			CarListData carListData = Resources.Load("carsList", typeof(CarListData)) as CarListData;
			this.owner = carListData.cars[0].model;
		}
		if (this.data == null)
		{
			global::ItemsData itemsData = (global::ItemsData)Resources.Load(this.owner + "_items", typeof(global::ItemsData));
			this.data = (global::ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		// Range's int upper bound is exclusive, so ids run from 0 to count-1. Only items marked
		// "random" are applied, so other categories keep their current parts.
		foreach (string category in this.data.GetAllCategories())
		{
			int itemsCount = this.data.GetItemsCount(category);
			int id = UnityEngine.Random.Range(0, itemsCount);
			global::Item item = this.data.GetItem(category, id);
			if (item != null && item.combinationType == CombinationType.random)
			{
				item.Change(base.gameObject);
			}
		}
	
}

	public void OnCustomizeFinished()
	{
	}

	/// <summary>
	/// Builds "owner;category=value" pairs joined by '-'. The values come from saved prefs, not
	/// from the parts on the car. SetCustomize splits on '-', '=' and ';', so values must not
	/// contain those characters.
	/// </summary>
	public string Dump()
	{
		string result = string.Empty;
		if (this.owner == string.Empty)
		{
			this.owner = PlayerPrefsWrapper.GetString("car_body_model", string.Empty);
		}
		if (this.owner == string.Empty)
		{
			CarListData carListData = Resources.Load("carsList", typeof(CarListData)) as CarListData;
			this.owner = carListData.cars[0].model;
		}
		// The owner is lowercased so keys match the saved prefs and SetCustomize's own
		// lowercasing.
		this.owner = this.owner.ToLower();
		string str = string.Empty;
		string str2 = string.Empty;
		str = this.owner + ";" + "exhaust";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result = str + "=" + str2 + "-";
		str = this.owner + ";" + "bodyTexture";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2 + "-";
		str = this.owner + ";" + "physics";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2 + "-";
		str = this.owner + ";" + "tyreMesh";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2 + "-";
		str = this.owner + ";" + "tyreTexture";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2 + "-";
		str = this.owner + ";" + "lights";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2 + "-";
		str = this.owner + ";" + "engineMesh";
		str2 = PlayerPrefsWrapper.GetString(str, string.Empty);
		result += str + "=" + str2;
		return result;
	}

	public void SetCustomize(string dataString)
	{
		if (this.owner == string.Empty)
		{
			this.owner = PlayerPrefsWrapper.GetString("car_body_model", string.Empty);
		}
		if (this.owner == string.Empty)
		{
			CarListData carListData = Resources.Load("carsList", typeof(CarListData)) as CarListData;
			this.owner = carListData.cars[0].model;
		}
		this.owner = this.owner.ToLower();
		// Without a loaded item set nothing can be applied, so the string is ignored.
		if (this.data == null || dataString == null)
		{
			return;
		}
		string[] array = dataString.Split(new char[]
		{
			'-'
		});
		for (int i = 0; i < array.Length; i++)
		{
			string[] array2 = array[i].Split(new char[]
			{
				'='
			});
			if (array2.Length < 2)
			{
				continue;
			}
			string text = array2[0];
			string[] array3 = text.Split(new char[]
			{
				';'
			});
			if (array3.Length < 2)
			{
				continue;
			}
			string category = array3[1];
			string text2 = array2[1];
			// An empty value means nothing was saved for that category, so the first free item is
			// used as on the sending side.
			if (text2 == string.Empty)
			{
				global::Item item = this.data.getFirsFreeItem(category);
				if (item != null)
				{
					item.Change(base.gameObject);
				}
			}
			else
			{
				global::Item item2 = this.data.GetItem(category, text2);
				if (item2 != null)
				{
					item2.Change(base.gameObject);
				}
			}
		}
	}

	public bool isAI;

	private global::ItemsData data;

	public int upgrade = -1;

	public string owner = string.Empty;
}
