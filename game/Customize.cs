/*
 * Applies cosmetic and performance items from a per-car ItemsData asset to this car object and
 * keeps remote copies in step over the network. The item data is loaded lazily from Resources as
 * "<owner>_items", then instantiated as a private copy tagged with the owner. When owner is empty,
 * it is taken from PlayerPrefs "car_body_model", or failing that from the first car in "carsList".
 * The local owner calls DoCustomize, serializes the saved choices with Dump, and sends them by
 * buffered RPC; receivers rebuild the same look through SetCustomize.
 */
using System;
using UnityEngine;

public class Customize : MonoBehaviour
{
	/// <summary>
	/// Lazily loads and copies the item data for the current owner, so owner should be set before
	/// the first read.
	/// </summary>
	public ItemsData Data
	{
		get
		{
			if (this.data == null)
			{
				ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
				this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
				this.data.owner = this.owner;
			}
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
		// Each spawned car is put in network group 10; only the instance this peer owns builds the
		// string and sends it.
		base.networkView.group = 10;
		if (base.networkView.isMine)
		{
			this.DoCustomize();
			string dataString = this.Dump();
			// OthersBuffered keeps the RPC on the server, so players who join later also receive
			// this car's customization.
			base.networkView.RPC("receiveCustomizeCar", RPCMode.OthersBuffered, new object[]
			{
				this.owner,
				dataString
			});
		}
	}

	[RPC]
	private void receiveCustomizeCar(string owner, string dataString)
	{
		// Takes the owner from the sender, because SetCustomize needs item data for that specific
		// car model.
		this.owner = owner;
		if (this.data == null)
		{
			ItemsData itemsData = (ItemsData)Resources.Load(owner + "_items", typeof(ItemsData));
			// If no item asset exists for the model, the car keeps its default look and the string
			// is discarded.
			if (itemsData == null)
			{
				Debug.LogError("no items for " + owner);
				return;
			}
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = owner;
		}
		this.SetCustomize(dataString);
	}

	private void Awake()
	{
	}

	/// <summary>
	/// Looks an item up by numeric id; AI upgrade levels use this to choose physics, tyre and
	/// engine items by index.
	/// </summary>
	private Item getItem(string category, int id)
	{
		if (this.data == null)
		{
			ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		if (this.data == null)
		{
			return null;
		}
		Item item = this.data.GetItem(category, id);
		if (item != null)
		{
			item.owner = this.owner;
		}
		return item;
	}

	/// <summary>
	/// Returns the player's selected item in a category, or the first free one when nothing is
	/// selected.
	/// </summary>
	public Item GetItem(string category)
	{
		if (this.data == null)
		{
			ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		Item item = this.data.GetSelectedItem(category);
		if (item == null)
		{
			item = this.data.getFirsFreeItem(category);
		}
		return item;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Same choice rules as DoCustomize, but limited to items matched by val: the player's
	/// selection first, then a random match; AI cars always get a random match and never call
	/// Select.
	/// </summary>
	public void SetItemWhichContains(string category, string val)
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
			ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		Item item = null;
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
	/// Goes through a fixed list of categories. A player car uses its selected item and calls
	/// Select on it, while an AI car or a missing selection falls back to the first free item. For
	/// physics, tyreMesh and engineMesh, an AI car with upgrade set uses the item with that id.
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
			ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		// categories is read but not used; the order of categories is fixed by the code below.
		string[] categories = this.data.GetAllCategories();
		Item exhaust = null;
		if (!this.isAI)
		{
			exhaust = this.data.GetSelectedItem("exhaust");
		}
		if (this.isAI || exhaust == null)
		{
			exhaust = this.data.getFirsFreeItem("exhaust");
		}
		if (exhaust != null)
		{
			if (!this.isAI)
			{
				exhaust.Select();
			}
			exhaust.Change(base.gameObject);
		}
		Item bodyTexture = null;
		if (!this.isAI)
		{
			bodyTexture = this.data.GetSelectedItem("bodyTexture");
		}
		if (this.isAI || bodyTexture == null)
		{
			bodyTexture = this.data.getFirsFreeItem("bodyTexture");
		}
		if (bodyTexture != null)
		{
			if (!this.isAI)
			{
				bodyTexture.Select();
			}
			bodyTexture.Change(base.gameObject);
		}
		Item racer = null;
		if (!this.isAI)
		{
			racer = this.data.GetSelectedItem("racer");
		}
		if (this.isAI || racer == null)
		{
			racer = this.data.getFirsFreeItem("racer");
		}
		if (racer != null)
		{
			if (!this.isAI)
			{
				racer.Select();
			}
			racer.Change(base.gameObject);
		}
		Item physics = null;
		if (!this.isAI)
		{
			physics = this.data.GetSelectedItem("physics");
		}
		// Worked example: an AI car starting with upgrade -1 takes the first free physics item and
		// sets upgrade to 0. As a result, its tyreMesh and engineMesh then come from getItem with
		// id 0, not from the first-free fallback.
		if (this.isAI && this.upgrade != -1)
		{
			physics = this.getItem("physics", this.upgrade);
		}
		else if (physics == null)
		{
			physics = this.data.getFirsFreeItem("physics");
			this.upgrade = 0;
		}
		if (physics != null)
		{
			if (!this.isAI)
			{
				physics.Select();
			}
			// The physics item's first three values must parse as integers (motor, forward grip,
			// sideways grip boost in percent); int.Parse throws otherwise.
			int motorBoost = int.Parse(physics.values[0]);
			int forwardGripBoost = int.Parse(physics.values[1]);
			int sidewaysGripBoost = int.Parse(physics.values[2]);
			CarControl carControl = base.GetComponent<CarControl>();
			if (carControl)
			{
				// Boosts are multiplicative percentages: a grip of 1.0 with a boost of 20 becomes
				// 1.0 * (1 + 0.2) = 1.2. Calling DoCustomize twice would apply the boost twice.
				carControl.ForwardWheelFriction.grip = carControl.ForwardWheelFriction.grip * (1f + forwardGripBoost * 0.01f);
				carControl.SidewaysWheelFriction.grip = carControl.SidewaysWheelFriction.grip * (1f + sidewaysGripBoost * 0.01f);
				carControl.SidewaysWheelFriction.gripRange = carControl.SidewaysWheelFriction.gripRange * (1f + sidewaysGripBoost * 0.01f);
				carControl.motorPerformancePeak = carControl.motorPerformancePeak * (1f + motorBoost * 0.01f);
			}
		}
		Item tyreMesh = null;
		if (!this.isAI)
		{
			tyreMesh = this.data.GetSelectedItem("tyreMesh");
		}
		if (this.isAI && this.upgrade != -1)
		{
			tyreMesh = this.getItem("tyreMesh", this.upgrade);
		}
		else if (tyreMesh == null)
		{
			tyreMesh = this.data.getFirsFreeItem("tyreMesh");
		}
		if (tyreMesh != null)
		{
			if (!this.isAI)
			{
				tyreMesh.Select();
			}
			tyreMesh.Change(base.gameObject);
		}
		Item tyreTexture = null;
		if (!this.isAI)
		{
			tyreTexture = this.data.GetSelectedItem("tyreTexture");
		}
		if (this.isAI || tyreTexture == null)
		{
			tyreTexture = this.data.getFirsFreeItem("tyreTexture");
		}
		if (tyreTexture != null)
		{
			if (!this.isAI)
			{
				tyreTexture.Select();
			}
			tyreTexture.Change(base.gameObject);
		}
		Item lights = null;
		if (!this.isAI)
		{
			lights = this.data.GetSelectedItem("lights");
		}
		if (this.isAI || lights == null)
		{
			lights = this.data.getFirsFreeItem("lights");
		}
		if (lights != null)
		{
			if (!this.isAI)
			{
				lights.Select();
			}
			lights.Change(base.gameObject);
		}
		Item engineMesh = null;
		if (!this.isAI)
		{
			engineMesh = this.data.GetSelectedItem("engineMesh");
		}
		if (this.isAI && this.upgrade != -1)
		{
			engineMesh = this.getItem("engineMesh", this.upgrade);
		}
		else if (engineMesh == null)
		{
			engineMesh = this.data.getFirsFreeItem("engineMesh");
		}
		if (engineMesh != null)
		{
			if (!this.isAI)
			{
				engineMesh.Select();
			}
			engineMesh.Change(base.gameObject);
		}
		// Lets other components on this object react once all categories have been applied.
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
			ItemsData itemsData = (ItemsData)Resources.Load(this.owner + "_items", typeof(ItemsData));
			this.data = (ItemsData)UnityEngine.Object.Instantiate(itemsData);
			this.data.owner = this.owner;
		}
		foreach (string category in this.data.GetAllCategories())
		{
			int itemsCount = this.data.GetItemsCount(category);
			// The integer Random.Range excludes its upper bound, so ids fall between 0 and
			// count-1; with zero items the id is 0 and the lookup may return null.
			int id = UnityEngine.Random.Range(0, itemsCount);
			Item item = this.data.GetItem(category, id);
			// Only items marked as random-combinable are applied, and none are selected, so the
			// player's saved choices stay as they were.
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
	/// Builds "owner;category=itemName" entries joined by '-' from saved PlayerPrefs. For example,
	/// owner "Car1" becomes "car1;exhaust=red-car1;bodyTexture=-…", where an unsaved category gives
	/// an empty name. Names containing '-', '=' or ';' would split wrongly in SetCustomize.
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
		// Lowercases the owner so that the PlayerPrefs keys match the ones the items were saved
		// under.
		this.owner = this.owner.ToLower();
		string key = string.Empty;
		string itemName = string.Empty;
		key = this.owner + ";" + "exhaust";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result = key + "=" + itemName + "-";
		key = this.owner + ";" + "bodyTexture";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName + "-";
		key = this.owner + ";" + "physics";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName + "-";
		key = this.owner + ";" + "tyreMesh";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName + "-";
		key = this.owner + ";" + "tyreTexture";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName + "-";
		key = this.owner + ";" + "lights";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName + "-";
		key = this.owner + ";" + "engineMesh";
		itemName = PlayerPrefsWrapper.GetString(key, string.Empty);
		result += key + "=" + itemName;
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
		// Needs data to be loaded already; receiveCustomizeCar loads it before calling this.
		if (this.data == null || dataString == null)
		{
			return;
		}
		string[] entries = dataString.Split(new char[]
		{
			'-'
		});
		for (int i = 0; i < entries.Length; i++)
		{
			string[] keyAndItem = entries[i].Split(new char[]
			{
				'='
			});
			// Entries without '=' or without ';' in the key are skipped. The owner part of the key
			// is ignored; only the category after ';' is used.
			if (keyAndItem.Length < 2)
			{
				continue;
			}
			string key = keyAndItem[0];
			string[] keyParts = key.Split(new char[]
			{
				';'
			});
			if (keyParts.Length < 2)
			{
				continue;
			}
			string category = keyParts[1];
			string itemName = keyAndItem[1];
			// An empty saved name means nothing was chosen, so the receiver applies the first free
			// item, matching the sender's DoCustomize fallback.
			if (itemName == string.Empty)
			{
				Item item = this.data.getFirsFreeItem(category);
				if (item != null)
				{
					item.Change(base.gameObject);
				}
			}
			else
			{
				Item item = this.data.GetItem(category, itemName);
				if (item != null)
				{
					item.Change(base.gameObject);
				}
			}
		}
	}

	public bool isAI;

	private ItemsData data;

	/// <summary>
	/// -1 means no fixed upgrade level; any other value picks item ids for AI cars in DoCustomize.
	/// </summary>
	public int upgrade = -1;

	public string owner = string.Empty;
}
