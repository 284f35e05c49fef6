/*
 * A clicked object sends its GameObject name to the linked instance's overridable handler, which
 * only logs here, then plays its AudioSource; a missing link throws first.
 */
using System;
using UnityEngine;

public class SkillGetManagerF : MonoBehaviour
{
    public SkillGetManagerF button;

    public void OnClick()
    {
        if (button == null)
        {
            throw new Exception("Button instance is null!!");
        }

        button.OnClick(this.gameObject.name);
        GetComponent<AudioSource>().Play();
    }

    protected virtual void OnClick(string objectName)
    {
        Debug.Log("Base Button");
    }
}
