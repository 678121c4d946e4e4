using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// In-flight food: three dishes on the tray (_ServingPlate1..3, the ServingFood objects) below three
	/// passengers' tables; a served dish becomes the plate food PlateFood1..3 on that table, fed by dragging
	/// it up to the passenger's mouth. The passengers walk in from the left, the hostess from the right.
	/// </summary>
	static void FoodView()
	{
		Camera cam = MainCamera();
		_FoodViewScript food = Script<_FoodViewScript>("_FoodViewScript");
		food.fromCamera = cam;
		float[] tables = { -5, -1.5f, 1.8f };
		for (int i = 1; i <= 3; i++)
		{
			typeof(_FoodViewScript).GetField("ServingPlatePos" + i).SetValue(food, Group("ServingPlatePos" + i, -2 + 2 * i, -3.5f, null, -1).gameObject);
			typeof(_FoodViewScript).GetField("ServingFood" + i).SetValue(food, Obj("_ServingPlate" + i, -2 + 2 * i, -3.5f, null, -1));
			typeof(_FoodViewScript).GetField("Plate" + i).SetValue(food, Sprite("Plate" + i, tables[i - 1], -0.9f, null, -0.5f));
			typeof(_FoodViewScript).GetField("PlateFoodPos" + i).SetValue(food, Group("PlateFoodPos" + i, tables[i - 1], -0.9f, null, -1).gameObject);
			GameObject plateFood = Obj("PlateFood" + i, tables[i - 1], -0.9f, null, -1);
			plateFood.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
			typeof(_FoodViewScript).GetField("PlateFood" + i).SetValue(food, plateFood);
		}
		food.draggables = new[] { food.ServingFood1, food.ServingFood2, food.ServingFood3, food.PlateFood1, food.PlateFood2, food.PlateFood3 };
		food.character = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			food.character[i] = Sprite("character" + i, -16, 0, null, 1);
		}
		food.AirHostest = Sprite("AirHostest", 10, 0, null, 1);
		food.cloudes = Sprite("cloudes", 13, 0, null, 2);
		food.Partical_PickUp = Group("Partical_PickUp", 1000, 990).gameObject;
		food.Partical_TaskComplete = Group("Partical_TaskComplete", 1010, 990).gameObject;
		food.settingBtns = Settings("settingBtns", food, out food.settingPanel, out food.sound).gameObject;
		Fill(food, ("TableFoodTexture", 6), ("TrayFoodTexture", 6), ("WishTexture", 6), ("FoodOnTrayId", 3), ("WishId", 3),
			("FoodAppreciation", 2), ("EatingPartical", 3));
	}
}
