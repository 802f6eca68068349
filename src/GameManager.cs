/*
 * Keeps one shared, lazily created object whose public fields carry selection indices, sticker,
 * smiley and addon offsets, positions and many step-completion flags. Nothing here acts on the
 * values; callers reach them only through Instance, so every reader and writer sees the same
 * fields.
 */
using UnityEngine;

public class GameManager
{
	/// <summary>
	/// Backing field for Instance; stays null until the first get.
	/// </summary>
	static GameManager instance;
	

	public int i_TruckNo = 1;
	public int i_TruckColorNo = 3;

    public Texture2D texture;
	public string link, boolyesno;
	public bool IsCash;
	public bool IsRecsipt;
	public bool b_FirstTimeGame;
    public bool b_IsFirstTime;
	public bool b_ratingDialogShown;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	public int i_SelectedSticker = 0;
	public int i_SelectedAddon = 0;
	public int i_SelectedLight = -1;
    public int i_SelectedSmiley = -1;
    public int i_SelectedBg = -1;
	public float f_StickerX =-2.5f;
	public float f_StickerY =0;
    public float f_SmileyX = 0;
    public float f_SmileyY = 0;
	public float f_AddonX =0;
	public float f_AddonY =0;
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public bool b_OneDirtDone,b_TwoDirtDone,b_ThreeDirtDone,b_FourDirtDone,b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted;
	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;
	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;
	public float f_SoapDummyValue;
	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public float f_ShowerDummyValue;
	public bool b_WaterCompleted;
	public bool b_TowelDone;
	public bool b_TowelCompleted;
	public bool b_ShinerDone;
	public bool b_ShinerCompleted;
	public bool b_CrackFirstDone;
	public bool  b_CrackSecondDone;
	public bool b_AllCrackDone;
	public bool b_ExitDialogEnable = false;
	public bool b_BtnEnabled = false;
	public string s_DialogObjectName = string.Empty;
	/// <summary>
	/// Private, so Instance is the only way to obtain an object.
	/// </summary>
	GameManager()
	{
		
	}
	public static GameManager Instance
	{
		get
		{
			// Created on first access and reused after that, so values persist for the rest of the
			// process.
			if(instance==null)
			{
				instance = new GameManager();
				
			}
			return instance;
		}


	}



}
