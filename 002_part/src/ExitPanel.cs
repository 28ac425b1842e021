/*
 * Slides an exit panel in when Escape is pressed and out through QuitPanel, by passing "movein" or
 * "moveout" to house.Animate with this object's Animator. ExitApp quits the application.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[Serializable]
public class ExitPanel : MonoBehaviour
{

public Transform Panel;


public void ExitApp()
{
  Application.Quit();
}
  

public void QuitPanel()
{
  house.Animate((Animator)GetComponent("Animator"), "moveout");
  
}


public void PanelIn()
{
  house.Animate((Animator)GetComponent("Animator"), "movein");
}

public void Update()
{
  if(Input.GetKeyDown(KeyCode.Escape))
  {
    PanelIn();
  }
}

	
}
