using System;
using System.Collections.Generic;
using UnityEngine;

public class BackButtonController : MSingleton<BackButtonController> {

    
    public Stack<Action> backButtonCallbackStack=new Stack<Action>();
    
    #region ADD REMOVE CALLBACKS
    
    /// <summary>
    /// Adding new action/callback
    /// </summary>
    /// <param name="action"></param>
    public void SetBackButtonAction(Action action)
    {
        backButtonCallbackStack.Push(action);
    }

    /// <summary>
    /// Removing action manually
    /// </summary>
    public void RemoveLastAction()
    {
        if (backButtonCallbackStack.Count > 0)
        {
            backButtonCallbackStack.Pop();
        }
    }
    #endregion
    
    void Update()
    {
        #if UNITY_EDITOR || UNITY_IOS || UNITY_ANDROID
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (backButtonCallbackStack.Count > 0)
            {
                var function = backButtonCallbackStack.Pop();
                function.Invoke();
            }
            else
            {
                Debug.LogWarning("No callbacks for backbutton to use");
            }
          
            return;
        }
#endif
    }
}
