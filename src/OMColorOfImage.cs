/*
 * Colours any Image, Text or SpriteRenderer on this object from ColorManager's shared palette,
 * chosen by TypeSetColor and TypeColor. Set A maps the four TypeColor values to ColorA1, A2, B1
 * and B2, and any other set maps them to ColorTop, Top1, Bottom and Bottom1. Start applies that
 * colour at once when runAtStart is set, then overwrites it with a pop-out colour if
 * isActiveBackgroudPopOut is set. ChangeColor later tweens to the same palette choice over a given
 * duration.
 */
using UnityEngine;
using UnityEngine.UI;

public class OMColorOfImage : MonoBehaviour {

  [System.NonSerialized]
  public Image        MyImage;      

  [System.NonSerialized]
  public Text         MyText;       

  [System.NonSerialized]
  public SpriteRenderer MyRender;      
 
  /// <summary>
  /// Only the value A is tested; any other value selects the Top/Bottom palette.
  /// </summary>
  public TypeSetColor  TypeSetColor;

  public TypeOfColor TypeColor;

  /// <summary>
  /// Because this step runs after the runAtStart step in Start, its pop-out colour replaces the
  /// palette colour when both flags are on.
  /// </summary>
  public bool isActiveBackgroudPopOut;

  /// <summary>
  /// When false, ChangeColor returns at once and the colour set in Start stays fixed.
  /// </summary>
  public bool isActiveChangeColor = true;

  public bool runAtStart = true;
  public enum TypeOfColor{
    COLOR_TOP,
    COLOR_TOP_BUBBLE,
    COLOR_BOTTOM,
    COLOR_BOTTOM_BUBBLE,
  }

  // Use this for initialization
  void Start () {
    // Components are cached only here, so ChangeColor called before Start finds all three null and
    // starts no tween.
    MyImage        =   GetComponent<Image>();
    MyText         =   GetComponent<Text>();
    MyRender       =   GetComponent<SpriteRenderer>();

    if(runAtStart ){
      
      // ColorA2 is only a default; each of the four TypeOfColor values is handled in both switches
      // and replaces it.
      Color32 colorVal = ColorManager.Instance.ColorA2;

      if(TypeSetColor == TypeSetColor.A){
        switch (TypeColor) {
          case TypeOfColor.COLOR_TOP :      colorVal  =  ColorManager.Instance.ColorA1; break;
          case TypeOfColor.COLOR_TOP_BUBBLE:   colorVal  =  ColorManager.Instance.ColorA2;  break;
          case TypeOfColor.COLOR_BOTTOM:    colorVal  =  ColorManager.Instance.ColorB1; break;
          case TypeOfColor.COLOR_BOTTOM_BUBBLE: colorVal  =  ColorManager.Instance.ColorB2;  break;
        }
      }else{
        switch (TypeColor) {
          case TypeOfColor.COLOR_TOP:       colorVal  =  ColorManager.Instance.ColorTop;  break;
          case TypeOfColor.COLOR_TOP_BUBBLE:  colorVal  =  ColorManager.Instance.ColorTop1;  break;
          case TypeOfColor.COLOR_BOTTOM:      colorVal  =  ColorManager.Instance.ColorBottom;  break;
          case TypeOfColor.COLOR_BOTTOM_BUBBLE: colorVal  =  ColorManager.Instance.ColorBottom1;  break;
        }
      }


      if(MyImage != null){
        MyImage.color = colorVal;
      }
      if(MyRender != null){
        MyRender.color = colorVal;
      } 
      if(MyText != null){
        MyText.color = colorVal;
      } 
    }

    if(isActiveBackgroudPopOut){
      // The top variants pass true and the bottom ones false; the ColorA1 default is replaced for
      // each of the four values.
      Color32 colorVal = ColorManager.Instance.ColorA1;
      switch (TypeColor) {
        case TypeOfColor.COLOR_TOP :      colorVal  =  ColorManager.Instance.GetColorBackgroundPopOut(true);     break;
        case TypeOfColor.COLOR_TOP_BUBBLE:  colorVal  =  ColorManager.Instance.GetColorBubblePopOut(true);    break;
        case TypeOfColor.COLOR_BOTTOM:    colorVal  =  ColorManager.Instance.GetColorBackgroundPopOut(false);      break;
        case TypeOfColor.COLOR_BOTTOM_BUBBLE: colorVal  =  ColorManager.Instance.GetColorBubblePopOut(false);  break;
      }

      if(MyImage != null){
        MyImage.color = colorVal;
      }
      if(MyRender != null){
        MyRender.color = colorVal;
      } 
      if(MyText != null){
        MyText.color = colorVal;
      } 
    }
  }
  public void ChangeColor(float duration){

    if(!isActiveChangeColor){
      return;
    }


    Color32 colorVal = ColorManager.Instance.ColorA2;

    if(TypeSetColor == TypeSetColor.A){
      switch (TypeColor) {
        case TypeOfColor.COLOR_TOP :      colorVal  =  ColorManager.Instance.ColorA1; break;
        case TypeOfColor.COLOR_TOP_BUBBLE:   colorVal  =  ColorManager.Instance.ColorA2;  break;
        case TypeOfColor.COLOR_BOTTOM:    colorVal  =  ColorManager.Instance.ColorB1; break;
        case TypeOfColor.COLOR_BOTTOM_BUBBLE: colorVal  =  ColorManager.Instance.ColorB2;  break;
      }
    }else{
      switch (TypeColor) {
        case TypeOfColor.COLOR_TOP:       colorVal  =  ColorManager.Instance.ColorTop;  break;
        case TypeOfColor.COLOR_TOP_BUBBLE:  colorVal  =  ColorManager.Instance.ColorTop1;  break;
        case TypeOfColor.COLOR_BOTTOM:      colorVal  =  ColorManager.Instance.ColorBottom;  break;
        case TypeOfColor.COLOR_BOTTOM_BUBBLE: colorVal  =  ColorManager.Instance.ColorBottom1;  break;
      }
    }


    if(MyImage != null){
      // Image and Text are both tweened through the same RectTransform, the Text with colorText;
      // components found together each get their own tween.
      LeanTween.color(GetComponent<RectTransform>(),colorVal,duration);      
    }
    if(MyText != null){
      LeanTween.colorText(GetComponent<RectTransform>(),colorVal,duration);
    }
    if(MyRender != null){
      LeanTween.color(gameObject,colorVal,duration);
    } 
  }



}
