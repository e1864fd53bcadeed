/*
 * Keeps burger recipes from JSON and answers lookups by recipe number. Init builds an empty
 * recipes object and merges the given data through AddRecipe, which later calls can repeat to add
 * or replace recipes by key. Each recipe's ingredient_codes is a comma-separated list of material
 * codes like the constants below, and Check compares one pick against the code at a given
 * position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class RecipeData
{
	#region Constant
	public const string breadTop	= "1";			//윗빵
	public const string breadCenter = "2";			//중간빵
	public const string breadBottom = "3";			//아래빵
	public const string patty		= "10";			//패티
	public const string cheese		= "11";			//치즈
	public const string laitue		= "12";			//상추
	public const string tomato		= "13";			//토마토
	public const string onion		= "14";			//양파

	private const string text_recipes		= "recipes";
	private const string text_recipe		= "ingredient_codes";
	private const string text_time 			= "limit_time";
	private const string text_difficulty 	= "difficulty";
	#endregion

	#region Member Variables
	private JsonData recipe;
	#endregion

	#region Property
	/// <summary>
	/// Needs Init first; recipe is null before Init and after Uninit.
	/// </summary>
	public int RecipesCount 
	{
		get { return recipe[text_recipes].Count; } 
	}
	#endregion

	#region Public Method
	public RecipeData() 
	{
	}

	public void Init(JsonData data)
	{
		recipe = new JsonData();
		recipe[text_recipes] = new JsonData();

		AddRecipe(data);
	}

	public void Uninit()
	{
		recipe.Clear();
		recipe = null;
	}

	public void AddRecipe(JsonData data)
	{
		ICollection<string> keys = data[text_recipes].Keys;

		IEnumerator<string> itr = keys.GetEnumerator();

		while(itr.MoveNext())
		{
			if(recipe[text_recipes].Keys.Contains(itr.Current))
			{
				recipe[text_recipes][itr.Current] = new JsonData();
				recipe[text_recipes][itr.Current] = data[text_recipes][itr.Current];
			}

			// An existing key is replaced by the incoming entry, so the latest AddRecipe wins on
			// duplicate keys.
			recipe[text_recipes][itr.Current] = data[text_recipes][itr.Current];
		}
	}

	public string[] GetRecipe(int index)
	{
		// Keys are 1-based strings: index 0 looks up recipe "1".
		string recipeIndex = (index+1).ToString();

		string[] ret = this.GetRecipe(recipeIndex);

		return ret;
	}

	public string[] GetRecipe(string indexKey)
	{
		if(!recipe[text_recipes].Keys.Contains(indexKey))
		{
			// RecipeData : frame [{0}] is not exist, Check Recipe Data File"
		}

		string materials = recipe[text_recipes][indexKey][text_recipe].ToString();
		// "3,10,1" yields ["3","10","1"]; Split keeps spaces, so codes compare as exact strings.
		string[] arrMat = materials.Split(',');
		
		return arrMat;
	}

	public float GetLimitedTime(int index)
	{
		string indexKey = (index+1).ToString();

		if(!recipe[text_recipes].Keys.Contains(indexKey))
		{
			//RecipeData : frame [{0}] is not exist, Check Recipe Data File
		}

        string timeString = recipe[text_recipes][indexKey][text_time].ToString();
        // The stored value is divided by 100: "1500" becomes 15.0. Convert.ToSingle parses with
        // the current culture's number format.
        float time = Convert.ToSingle(timeString) / 100.0f;

		return time;
	}

	public int GetDifficulty(int index)
	{
		// Unlike GetRecipe(int) and GetLimitedTime, the index is the key as is, so index 1 reads
		// recipe "1".
		string indexKey = index.ToString();
		// Stays -1 when the recipe or its difficulty field is absent.
		int difficulty = -1;
		if (recipe[text_recipes].Keys.Contains(indexKey) && recipe[text_recipes][indexKey].Keys.Contains(text_difficulty))
		{
            string difficultyString = recipe[text_recipes][indexKey][text_difficulty].ToString();
            difficulty = Convert.ToInt32(difficultyString);
		}

		return difficulty;
	}

	public bool Check(int recipeIndex, int materialIndex, string selectedMaterial)
	{
		bool isCorrect = false;
		
		// recipeIndex is 0-based here because it goes through GetRecipe(int).
		string[] arrMaterialCount = this.GetRecipe(recipeIndex);

		int materialCount = arrMaterialCount.Length;

		// A materialIndex past the recipe's end counts as a wrong pick instead of throwing.
		if(materialIndex < materialCount)
		{
			if(arrMaterialCount[materialIndex].Equals(selectedMaterial))
			{
				isCorrect = true;
			}

			GameUtil.DebugLog(string.Format("Material to compare, recipe material : {0}, selected material : {1}", arrMaterialCount[materialIndex], selectedMaterial));
		}
		else
		{
			GameUtil.DebugLog(string.Format("Error Out of Range, materialCount : {0}, materialIndex : {1}", materialCount, materialIndex));
        }

        GameUtil.DebugLog(string.Format("Material Comparer result : {0}", isCorrect));

		return isCorrect;
	}
	#endregion
}
