/*
 * Click handlers for the item view buttons.
 */
using UnityEngine;

public class BackpackItemViewButtons : CommonClickButton
{
    
    #region [BackpackItemViewButtons]注释
    public BackpackItemViewInit itemView;
    #endregion

    #region OnCloseButtonClick 方法
    public void OnCloseButtonClick()
    {
        CloseItemView();
    }

    #endregion

    #region OnSellButtonClick 方法
    public void OnSellButtonClick()
    {
        
    }
    #endregion

    #region OnDropButtonClick 方法
    public void OnDropButtonClick()
    {
    }
    #endregion

    #region OnWearButtonClick 方法
    public void OnWearButtonClick()
    {
       
    }
    #endregion

    #region CloseItemView 方法
    private void CloseItemView()
    {
        // transform.root is the topmost ancestor, so this destroys the whole hierarchy containing
        // the button, not only the item view.
        NGUITools.Destroy(transform.root.gameObject);
    }
    #endregion

    #region OnAddToFurnaceButtonClick 方法
    public void OnAddToFurnaceButtonClick()
    {

       
    }
    #endregion
}
