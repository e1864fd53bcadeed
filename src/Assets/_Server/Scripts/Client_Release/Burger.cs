/*
 * Shows a burger as a stack of ten sprite layers under one transform, plus an Animator on that
 * transform. Init must run first: it caches and hides the children "Sprite (0)" to "Sprite (9)".
 * The two Draw overloads restyle and show the layers from a material list, PushMaterial reveals
 * one layer, and ClearMaterial hides them all. Uninit sets the material list to null, so Init is
 * needed again before further use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Burger
{
    private Transform trsf_burger;
    private List<UISprite> sprt_burger_material_list;

    private Animator ani_recipe;
    private List<Enums.Mat> m_list_mat;

    public Burger()
    {

    }

    public void Init(Transform trsf_burger_param)
    {
        trsf_burger = trsf_burger_param;

        sprt_burger_material_list = new List<UISprite>();
        // The transform must have these ten named children, because GetComponent on a missing one
        // (Find returns null) throws.
        for (int i = 0; i < 10; i++)
        {
            string str_name = string.Format("Sprite ({0})", i);
            UISprite sprt_obj = trsf_burger.Find(str_name).GetComponent<UISprite>();
            sprt_burger_material_list.Add(sprt_obj);
            sprt_burger_material_list[i].gameObject.SetActive(false);
        }

        ani_recipe = trsf_burger.GetComponent<Animator>();
        m_list_mat = new List<Enums.Mat>();
    }

    public void Uninit()
    {
        ani_recipe = null;
        trsf_burger = null;
        sprt_burger_material_list.Clear();
        m_list_mat.Clear();
        m_list_mat = null;
    }

    //햄버거 그린다.
    public void Draw(List<Enums.Mat> p_mat)
    {
        //식재료 스프라이트를 바꾼다.
        for (int i = 0; i < sprt_burger_material_list.Count; i++)
        {
            // The last entry always becomes the top bun, whatever its material: with three
            // materials, layers 0 and 1 use their material sprites, layer 2 is "bread_top" and
            // layers 3 to 9 are hidden.
            if (i == p_mat.Count - 1)
            {
                sprt_burger_material_list[i].spriteName = "bread_top";
            }
            else if(i < p_mat.Count)
            {
                sprt_burger_material_list[i].spriteName = GameUtil.GetMaterialSpriteName(p_mat[i]);
            }

            // Layers at or past the count are hidden but keep their old sprite names.
            sprt_burger_material_list[i].gameObject.SetActive(i < p_mat.Count);
        }

        if (p_mat.Count > 0)
        {
            // The trigger name follows the count, so four materials fire "RecipeFlag_4". An empty
            // list fires no trigger.
            ani_recipe.SetTrigger(string.Format("RecipeFlag_{0}", p_mat.Count));
        }        
    }

    //햄버거 그린다.
    public void Draw(List<Enums.Mat> p_recipe, List<Enums.Mat> p_mat)
    {
        //식재료 스프라이트를 바꾼다.
        for (int i = 0; i < sprt_burger_material_list.Count; i++)
        {
            if (i < p_mat.Count)
            {
                // The top bun is used only when Bread sits at the recipe's last index, so a
                // half-built burger shows plain bread. This overload fires no animation.
                if (i == p_recipe.Count - 1 && p_mat[i] == Enums.Mat.Bread)
                {
                    sprt_burger_material_list[i].spriteName = "bread_top";
                }
                else
                {
                    sprt_burger_material_list[i].spriteName = GameUtil.GetMaterialSpriteName(p_mat[i]);
                }
            }

            sprt_burger_material_list[i].gameObject.SetActive(i < p_mat.Count);
        }        
    }

    public void ClearMaterial()
    {
        for (int i = 0; i < sprt_burger_material_list.Count; i++)
        {
            sprt_burger_material_list[i].gameObject.SetActive(false);
        }
    }

    public void PushMaterial(int material_index, Enums.Mat material)
    {
        string str_sprt_name = GameUtil.GetMaterialSpriteName(material);
        // The index must be 0 to 9, or the list indexer throws.
        sprt_burger_material_list[material_index].spriteName = str_sprt_name;
        sprt_burger_material_list[material_index].gameObject.SetActive(true);
    }

    public void RecipeFx(int param_count)
    {
        if (ani_recipe != null)
        {
            // The Animator is re-enabled before playing, and the count builds the state name, so 3
            // plays "Stack3".
            ani_recipe.enabled = true;
            string str_ani_name = string.Format("Stack{0}", param_count);
            ani_recipe.Play(str_ani_name);
        }
    }


    public void SetCurMaterialScale(int param_index)
    {
    }

    public void WarningMaterial(int param_index)
    {
        // Each call flips the layer, so repeated calls make it blink. Since activeInHierarchy is
        // read, a layer under a hidden parent reads as off and is switched on.
        sprt_burger_material_list[param_index].gameObject.SetActive(!sprt_burger_material_list[param_index].gameObject.activeInHierarchy);
    }

}
