/*
 * Runs a snake skin shop panel with fourteen skins. For each skin it reads ownership flags, the
 * selected skin, the coin balance and the subscription flags from GamePref.sInstance. From these
 * it sets the snake's layer and animator, and the colour, activity and clickability of that skin's
 * buy or select button. Awake subscribes ChangeCoin to the coin-change event and sizes the scroll
 * view with GetPositionAtFullScreen. Start, through DelayCall, refreshes the coin label and then
 * runs Init. Skins one to nine follow a plain price check; skins ten to fourteen switch between
 * coin buying and VIP display on mIsCanShow and the week, month and year flags.
 */
using RENLAVO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skin arrays run in parallel: element i of each belongs to skin i+1. Init reads indices 0 to
/// 13, so each of those arrays needs at least fourteen entries. mVIPButton is read directly at 0 to
/// 4, one element for each of skins ten to fourteen.
/// </summary>
public class SkinAI : MonoBehaviour
{
    /// <summary>
    /// Within this class it is written only by ChangeCoin, which copies GamePref.sInstance.mCoin
    /// into it.
    /// </summary>
    [SerializeField]
    private Text mCoinCount;                //金币数量
    /// <summary>
    /// Init toggles this button active, sets its Image colour, and sets Button.interactable only
    /// when the skin is not owned.
    /// </summary>
    [SerializeField]
    private GameObject[] mBuyButtonGameObjects;     //购买或选择按钮，一共要两套资源，其中一套是蛇变暗的黑蛇
    /// <summary>
    /// Init activates it for every unowned skin, whatever the balance, and deactivates it once the
    /// skin is owned. Indices 9 to 13 are only touched when mIsCanShow is false.
    /// </summary>
    [SerializeField]
    private GameObject[] mBuyButtonCoin;    //购买或选择按钮上的金币按钮
    /// <summary>
    /// Init sets it to mShowColor when the skin is affordable and to mDisabledColor when it is not.
    /// It becomes transparent when the owned skin is the selected one.
    /// </summary>
    [SerializeField]
    private GameObject[] mBuyButtonCoinNumber;  //购买或选择按钮上的金币消费的数字
    /// <summary>
    /// Only the selected skin's button makes this opaque. Every other path either sets it to
    /// mHideColor or deactivates the button and leaves it alone.
    /// </summary>
    [SerializeField]
    private GameObject[] mBuyButtonPairNumber;  //购买或选择按钮上的配对的数字
    /// <summary>
    /// Init reaches each snake's Animator and SkinSnake components through GetComponent. The
    /// animator runs for owned skins, and for skins ten to fourteen also when mIsCanShow and a
    /// subscription flag are set.
    /// </summary>
    [SerializeField]
    private GameObject[] mSnakeGameObjects;        //蛇
    /// <summary>
    /// Awake sets its RectTransform sizeDelta once, to the full reference width and height.
    /// </summary>
    [SerializeField]
    private GameObject mScrollView;         //通过改变roll的肤来控制让最右边的可玩性不被挡住的
    /// <summary>
    /// The end of Init narrows its Light culling mask to the camera's own layer.
    /// </summary>
    [SerializeField]
    private GameObject mLight;              //灯光
    /// <summary>
    /// Its GameObject layer is the layer number Init hands to ChangeSkinSnake for coloured snakes.
    /// Its culling mask admits that layer plus layer 21.
    /// </summary>
    [SerializeField]
    private Camera mCamera;                 //拍照的相机
    [SerializeField]
	private GameObject[] mVIPIcon;			//VIP皮肤左上角的皇冠
	[SerializeField]
	private GameObject[] mVIPButton;		//VIP皮肤上的按钮
	[SerializeField]
	private Sprite[] mChangeSprites;		//VIP皮肤两个按钮互相替换的图片

	/// <summary>
	/// White at alpha about 0.784, roughly 200/255. Unaffordable skins one to nine use it on the
	/// button and the coin number; skins ten to fourteen use it only on the coin number.
	/// </summary>
	private Color mDisabledColor = new Color(1, 1, 1, 0.78431374517f);	//购入按钮没有金额是灰色按钮
	/// <summary>
	/// Light grey at alpha 128/255, about 0.5. It is applied only to the VIP buttons of
	/// unaffordable skins ten to fourteen.
	/// </summary>
	private Color mDisColor = new Color(200/255F, 200/255F, 200/255F, 128/255F); 	//VIP的meiteng图标
	/// <summary>
	/// Opaque white leaves an Image's sprite colours as drawn, because a UI Image colour tints by
	/// multiplication.
	/// </summary>
	private Color mShowColor = new Color (1, 1, 1, 1);					//显示出来的颜色
	/// <summary>
	/// Alpha zero makes an Image invisible while its GameObject stays active, so the button can
	/// still exist and be interactable.
	/// </summary>
	private Color mHideColor = new Color (1, 1, 1, 0);					//隐藏颜色
    void Awake()
    {
        // The listener is registered against this component. Any sender of ChangeCoin_修改金币的个数
        // therefore refreshes the label; the event data is ignored.
        DDEvent.AddListener(this, GameEventType.ChangeCoin_修改金币的个数, ChangeCoin);
        // GetPositionAtFullScreen(0, 100) returns (-width/2, height/2) in reference units, so
        // negating and doubling x, and doubling y, give the full reference width and height.
        // Example: in the 720-wide mode on a 1080×2340 screen, height is 720×2340/1080 = 1560. The
        // call returns (-360, 780), giving a size of (720, 1560).
        float x = -SkinAI.GetPositionAtFullScreen(0, 100).x * 2;
		// In the 1280-high mode on a 1080×1920 screen, width is 1280×1080/1920 = 720, so the size
		// comes out as (720, 1280).
		float y = SkinAI.GetPositionAtFullScreen(0, 100).y * 2;
		// sizeDelta equals the rect's actual size only when its anchors meet at one point. With
		// stretched anchors the value is added to the anchored area instead.
		mScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(x,y);
    }

    // Use this for initialization
    void Start()
    {
		// The coin refresh and Init run in the callback handed to DelayCall with a zero delay
		// rather than directly in Start. The label is set first, then the buttons. Both read
		// GamePref.sInstance, which must exist by the time the callback runs.
		this.DelayCall (0, delegate() {
			ChangeCoin(null); 		//调用一下ChangeCoin的方法
            Init();         //调用初始化方法
        });
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 修改金币的个数
    /// </summary>
    public void ChangeCoin(object data)
    {
        // The data argument is never read, which is why Start can pass null. The balance comes
        // straight from GamePref.sInstance rather than from the event.
        mCoinCount.text = GamePref.sInstance.mCoin.ToString();
    }

    /// <summary>
    /// 初始化方法
    /// </summary>
    public void Init()                 
    {
        /**第一条皮肤【新手选择】**/
        if (GamePref.sInstance.mIsHaveSkinIndex1)
        {           //第一个皮肤已经购买并且领取了
            // An owned skin plays its animation and is given the camera's layer through
            // ChangeSkinSnake; that layer is the only one the light's mask admits at the end of
            // Init. The coin icon is hidden because no price applies. Skins two to nine repeat
            // this pattern at their own array index.
            mSnakeGameObjects[0].GetComponent<Animator>().enabled = true;
            mSnakeGameObjects[0].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);          //改变蛇的皮肤
            mBuyButtonCoin[0].SetActive(false);
            //当皮肤是1的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 1)
            {       
                // mSkinIndex is 1-based, so skin 1 is array index 0. The selected skin keeps an
                // active button whose own image and coin number are transparent, leaving only the
                // pair number visible.
                mBuyButtonGameObjects[0].SetActive(true);
                mBuyButtonGameObjects[0].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[0].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[0].GetComponent<Image>().color = mShowColor;
            }
            else    //否则选择按钮隐藏了
            {
                // An owned but unselected skin has its button deactivated. No colours are set on
                // this path, so they keep whatever they last held.
                mBuyButtonGameObjects[0].SetActive(false);
            }
        }
        else            //第一个皮肤没有购买
        {
            // An unowned skin never animates and always shows its button and coin icon. Whether
            // the button can be pressed depends only on the balance compared with the threshold
            // below.
            mSnakeGameObjects[0].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[0].SetActive(true);
            mBuyButtonCoin[0].SetActive(true);
            // Skin 1's threshold is 0, so any balance of zero or more takes the affordable branch.
            if (GamePref.sInstance.mCoin >= 0) 		//如果1的中的有i0个金币，购买按钮为黄色的，可以点击的
            {                
                // Affordable but unowned snakes stay on the coloured layer, so they still appear
                // in colour while locked.
                mSnakeGameObjects[0].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
                mBuyButtonGameObjects[0].GetComponent<Image>().color = mShowColor;
                // Tint and interactable are set together on both branches, so a dimmed button is
                // never clickable and a bright one always is.
                mBuyButtonGameObjects[0].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[0].GetComponent<Image>().color = mShowColor;
                mBuyButtonPairNumber[0].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                // Layer 21 is the second layer in the camera mask built at the end of Init, and it
                // is absent from the light's mask.
                mSnakeGameObjects[0].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[0].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[0].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[0].GetComponent<Image>().color = mDisabledColor;       
                mBuyButtonPairNumber[0].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第二条皮肤【心心相迎】**/
        if (GamePref.sInstance.mIsHaveSkinIndex2)          //第二个皮肤已经购买并且领取了
        {
            // Skin two uses array index 1. Unlike skin one, it sets the layer before enabling the
            // animator, which has no effect on the result.
            mSnakeGameObjects[1].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
            mSnakeGameObjects[1].GetComponent<Animator>().enabled = true;
            // Hiding the coin icon removes the price from an owned skin's button whether or not it
            // is selected.
            mBuyButtonCoin[1].SetActive(false);
            //当皮肤是2的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 2)
            {                
                // Selected when mSkinIndex is 2; the button face and coin number are transparent
                // and only the pair number is shown.
                mBuyButtonGameObjects[1].SetActive(true);
                mBuyButtonGameObjects[1].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[1].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[1].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[1].SetActive(false);
            }
        }
        else        //第二个皮肤没有购买
        {
            mSnakeGameObjects[1].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[1].SetActive(true);
            mBuyButtonCoin[1].SetActive(true);
            // Threshold 100 with >=: a balance of exactly 100 makes the button bright and
            // clickable, while 99 dims it.
            if (GamePref.sInstance.mCoin >= 100)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[1].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[1].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[1].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[1].GetComponent<Image>().color = mShowColor;
                mBuyButtonPairNumber[1].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                // Below 100 coins the snake is given layer 21 and the button is dimmed and
                // disabled.
                mSnakeGameObjects[1].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[1].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[1].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[1].GetComponent<Image>().color = mDisabledColor;       
                mBuyButtonPairNumber[1].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第三条皮肤【萌娃之力】**/
        if (GamePref.sInstance.mIsHaveSkinIndex3)
        {           //第三个皮肤已经购买并且领取了
            // Skin three, array index 2, with the same owned logic as skin one.
            mSnakeGameObjects[2].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[2].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[2].SetActive(false);
            //当皮肤是3的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 3)
            {                
                mBuyButtonGameObjects[2].SetActive(true);
                mBuyButtonGameObjects[2].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[2].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[2].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[2].SetActive(false);
            }
        }
        else               //第三个皮肤没有购买
        {
            mSnakeGameObjects[2].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[2].SetActive(true);
            mBuyButtonCoin[2].SetActive(true);
            // Threshold 500. Example: with 300 coins, skin two (100) is bright and clickable,
            // while this skin is dimmed and its snake given layer 21.
            if (GamePref.sInstance.mCoin >= 500)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[2].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[2].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[2].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[2].GetComponent<Image>().color = mShowColor;
                mBuyButtonPairNumber[2].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[2].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[2].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[2].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[2].GetComponent<Image>().color = mDisabledColor;       
                mBuyButtonPairNumber[2].GetComponent<Image>().color = mHideColor;

            }
        }

        /**第四条皮肤【葡萄】**/
        if (GamePref.sInstance.mIsHaveSkinIndex4)
        {           //第四个皮肤已经购买并且领取了
            // Skin four, array index 3.
            mSnakeGameObjects[3].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[3].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[3].SetActive(false);
            //当皮肤是4的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 4)
            {                
                mBuyButtonGameObjects[3].SetActive(true);
                mBuyButtonGameObjects[3].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[3].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[3].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[3].SetActive(false);
            }
        }
        else                //第四个皮肤没有购买
        {
            mSnakeGameObjects[3].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[3].SetActive(true);
            mBuyButtonCoin[3].SetActive(true);
            // Skins four to nine all use 666 as their threshold.
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[3].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[3].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[3].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[3].GetComponent<Image>().color = mShowColor;      
                mBuyButtonPairNumber[3].GetComponent<Image>().color = mHideColor;
            }
            else            //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[3].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[3].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[3].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[3].GetComponent<Image>().color = mDisabledColor;       
                mBuyButtonPairNumber[3].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第五条皮肤【南瓜】**/
        if (GamePref.sInstance.mIsHaveSkinIndex5)
        {           //第五个皮肤已经购买并且领取了
            // Skin five, array index 4; only the index differs from skin four.
            mSnakeGameObjects[4].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[4].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[4].SetActive(false);
            //当皮肤是5的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 5)
            {                
                mBuyButtonGameObjects[4].SetActive(true);
                mBuyButtonGameObjects[4].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[4].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[4].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[4].SetActive(false);
            }
        }
        else           //第五个皮肤没有购买
        {
            mSnakeGameObjects[4].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[4].SetActive(true);
            mBuyButtonCoin[4].SetActive(true);
            // Example: 666 coins makes skins four to nine all clickable at once, while 665 dims
            // all six.
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[4].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[4].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[4].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[4].GetComponent<Image>().color = mShowColor;        
                mBuyButtonPairNumber[4].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[4].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[4].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[4].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[4].GetComponent<Image>().color = mDisabledColor;        
                mBuyButtonPairNumber[4].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第六条皮肤【柠檬】**/
        if (GamePref.sInstance.mIsHaveSkinIndex6)
        {           //第六个皮肤已经购买并且领取了
            // Skin six, array index 5.
            mSnakeGameObjects[5].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[5].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[5].SetActive(false);
            //当皮肤是6的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 6)
            {                
                mBuyButtonGameObjects[5].SetActive(true);
                mBuyButtonGameObjects[5].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[5].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[5].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[5].SetActive(false);
            }
        }
        else            //第六个皮肤没有购买
        {
            mSnakeGameObjects[5].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[5].SetActive(true);
            mBuyButtonCoin[5].SetActive(true);
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[5].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[5].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[5].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[5].GetComponent<Image>().color = mShowColor;        
                mBuyButtonPairNumber[5].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[5].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[5].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[5].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[5].GetComponent<Image>().color = mDisabledColor;        
                mBuyButtonPairNumber[5].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第七条皮肤【西瓜】**/
        if (GamePref.sInstance.mIsHaveSkinIndex7)
        {           //第七个皮肤已经购买并且领取了
            // Skin seven, array index 6.
            mSnakeGameObjects[6].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[6].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[6].SetActive(false);
            //当皮肤是7的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 7)
            {                
                mBuyButtonGameObjects[6].SetActive(true);
                mBuyButtonGameObjects[6].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[6].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[6].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[6].SetActive(false);
            }
        }
        else            //第七个皮肤没有购买
        {
            mSnakeGameObjects[6].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[6].SetActive(true);
            mBuyButtonCoin[6].SetActive(true);
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[6].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[6].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[6].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[6].GetComponent<Image>().color = mShowColor;        
                mBuyButtonPairNumber[6].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[6].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[6].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[6].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[6].GetComponent<Image>().color = mDisabledColor;        
                mBuyButtonPairNumber[6].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第八条皮肤【小鱼】**/
        if (GamePref.sInstance.mIsHaveSkinIndex8)
        {           //第八个皮肤已经购买并且领取了
            // Skin eight, array index 7.
            mSnakeGameObjects[7].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[7].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[7].SetActive(false);
            //当皮肤是8的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 8)
            {                
                mBuyButtonGameObjects[7].SetActive(true);
                mBuyButtonGameObjects[7].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[7].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[7].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[7].SetActive(false);
            }
        }
        else                //第八个皮肤没有购买
        {
            mSnakeGameObjects[7].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[7].SetActive(true);
            mBuyButtonCoin[7].SetActive(true);
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[7].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[7].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[7].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[7].GetComponent<Image>().color = mShowColor;        
                mBuyButtonPairNumber[7].GetComponent<Image>().color = mHideColor;
            }
            else                    //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[7].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[7].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[7].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[7].GetComponent<Image>().color = mDisabledColor;        
                mBuyButtonPairNumber[7].GetComponent<Image>().color = mHideColor;
            }
        }

        /**第九条皮肤【企鹅】**/
        if (GamePref.sInstance.mIsHaveSkinIndex9)
        {           //第九个皮肤已经购买并且领取了
            // Skin nine, array index 8; this is the last skin handled without reference to
            // mIsCanShow.
            mSnakeGameObjects[8].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);      //改变蛇的皮肤
            mSnakeGameObjects[8].GetComponent<Animator>().enabled = true;
            mBuyButtonCoin[8].SetActive(false);
            //当皮肤是9的时候，显示选择按钮，
            if (GamePref.sInstance.mSkinIndex == 9)
            {                
                mBuyButtonGameObjects[8].SetActive(true);
                mBuyButtonGameObjects[8].GetComponent<Image>().color = mHideColor;
                mBuyButtonCoinNumber[8].GetComponent<Image>().color = mHideColor;
                mBuyButtonPairNumber[8].GetComponent<Image>().color = mShowColor;
            }
            else
            {
                mBuyButtonGameObjects[8].SetActive(false);
            }
        }
        else                        //第九个皮肤没有购买
        {
            mSnakeGameObjects[8].GetComponent<Animator>().enabled = false;
            mBuyButtonGameObjects[8].SetActive(true);
            mBuyButtonCoin[8].SetActive(true);
            if (GamePref.sInstance.mCoin >= 666)             //如果1的中的有i0个金币，购买按钮为黄色的，可以点击的                                           
            {                
                mSnakeGameObjects[8].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);       //改变蛇的皮肤
                mBuyButtonGameObjects[8].GetComponent<Image>().color = mShowColor;
                mBuyButtonGameObjects[8].GetComponent<Button>().interactable = true;
                mBuyButtonCoinNumber[8].GetComponent<Image>().color = mShowColor;        
                mBuyButtonPairNumber[8].GetComponent<Image>().color = mHideColor;
            }
            else                                //否则是灰色的，不可以点击的
            {
                mSnakeGameObjects[8].GetComponent<SkinSnake>().ChangeSkinSnake(21);                   //把颜色改成21，显示为黑色
                mBuyButtonGameObjects[8].GetComponent<Image>().color = mDisabledColor;
                mBuyButtonGameObjects[8].GetComponent<Button>().interactable = false;
                mBuyButtonCoinNumber[8].GetComponent<Image>().color = mDisabledColor;        
                mBuyButtonPairNumber[8].GetComponent<Image>().color = mHideColor;
            }
        }

		/** 如果当前没有订阅 (且不是vip模式) **/
		if (!GamePref.sInstance.mIsCanShow )
        {       
			/** 将按钮换成金币按钮（购买） **/
			for (int i = 0; i < mVIPButton.Length; i++)
			{
				// When mIsCanShow is false, skins ten to fourteen are treated as coin purchases.
				// Every VIP button takes sprite index 1 and is resized to it before per-skin
				// colours are applied.
				mVIPButton [i].GetComponent<Image> ().sprite = mChangeSprites[1];
				mVIPButton [i].GetComponent<Image> ().SetNativeSize ();
			}

			/** 隐藏 VIP 小图标 **/
			for (int i = 0; i < mVIPIcon.Length; i++)
			{
				// Crown icons are hidden on this path, and the subscription flags are not read
				// here.
				mVIPIcon [i].SetActive (false);
			}

			/** 显示省下的VIP **/
			for (int i = 0; i < mVIPButton.Length; i++)
			{
				// The VIP buttons are reactivated because the subscriber branch later in Init
				// deactivates them, and Init is public, so it may run again.
				mVIPButton [i].SetActive (true);
			}

			/** 第10皮肤 **/
			if (GamePref.sInstance.mIsHaveSkinIndex10) //已经购买该皮肤即使已订阅也显示购买或选择按钮
			{
				// Skin ten maps to array index 9 and VIP button 0. When owned, it follows the
				// skin-one pattern.
				mSnakeGameObjects [9].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
				mSnakeGameObjects [9].GetComponent<Animator> ().enabled = true;
				mBuyButtonCoin [9].SetActive (false);
				if (GamePref.sInstance.mSkinIndex == 10) {
					mBuyButtonGameObjects [9].SetActive (true);
					mBuyButtonGameObjects [9].GetComponent<Image> ().color = mHideColor;
					// For the selected skin, the VIP button is made transparent as well, because
					// on this path its Image forms the visible button face.
					mVIPButton [0].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [9].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [9].GetComponent<Image> ().color = mShowColor;
				} else {
					// When skin ten is owned but unselected, only the buy button is deactivated.
					// mVIPButton[0] keeps its last colour and active state.
					mBuyButtonGameObjects [9].SetActive (false);
				}
			} else {    //未购买
				mSnakeGameObjects [9].GetComponent<Animator> ().enabled = false;
				mBuyButtonGameObjects [9].SetActive (true);
				mBuyButtonCoin [9].SetActive (true);
				if (GamePref.sInstance.mCoin >= 666) {
					mSnakeGameObjects [9].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
					// Unlike skins one to nine, the buy button's own image stays transparent even
					// when affordable. The VIP button is shown at mShowColor in its place.
					mBuyButtonGameObjects [9].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [9].GetComponent<Button> ().interactable = true;

					mVIPButton [0].GetComponent<Image> ().color = mShowColor;
					mBuyButtonCoinNumber [9].GetComponent<Image> ().color = mShowColor;
					mBuyButtonPairNumber [9].GetComponent<Image> ().color = mHideColor;
				} else {
					// When unaffordable, the snake gets layer 21, the button is disabled, and the
					// VIP button is greyed with mDisColor rather than mDisabledColor.
					mSnakeGameObjects [9].GetComponent<SkinSnake> ().ChangeSkinSnake (21);
					mBuyButtonGameObjects [9].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [9].GetComponent<Button> ().interactable = false;

					mVIPButton [0].GetComponent<Image> ().color = mDisColor;
					mBuyButtonCoinNumber [9].GetComponent<Image> ().color = mDisabledColor;
					mBuyButtonPairNumber [9].GetComponent<Image> ().color = mHideColor;
				}
			}
			/** 第11皮肤 **/
			if (GamePref.sInstance.mIsHaveSkinIndex11)
			{
				// Skin eleven: array index 10 and VIP button 1, with the same logic as skin ten.
				mSnakeGameObjects [10].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
				mSnakeGameObjects [10].GetComponent<Animator> ().enabled = true;
				mBuyButtonCoin [10].SetActive (false);
				if (GamePref.sInstance.mSkinIndex == 11) {
					mBuyButtonGameObjects [10].SetActive (true);
					mBuyButtonGameObjects [10].GetComponent<Image> ().color = mHideColor;
					mVIPButton [1].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [10].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [10].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [10].SetActive (false);
				}
			} else {    //未购买
				mSnakeGameObjects [10].GetComponent<Animator> ().enabled = false;
				mBuyButtonGameObjects [10].SetActive (true);
				mBuyButtonCoin [10].SetActive (true);
				// Skins ten to fourteen all use 666 as their threshold on this path.
				if (GamePref.sInstance.mCoin >= 666) {
					mSnakeGameObjects [10].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
					mBuyButtonGameObjects [10].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [10].GetComponent<Button> ().interactable = true;

					mVIPButton [1].GetComponent<Image> ().color = mShowColor;
					mBuyButtonCoinNumber [10].GetComponent<Image> ().color = mShowColor;
					mBuyButtonPairNumber [10].GetComponent<Image> ().color = mHideColor;
				} else {
					mSnakeGameObjects [10].GetComponent<SkinSnake> ().ChangeSkinSnake (21);
					mBuyButtonGameObjects [10].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [10].GetComponent<Button> ().interactable = false;

					mVIPButton [1].GetComponent<Image> ().color = mDisColor;
					mBuyButtonCoinNumber [10].GetComponent<Image> ().color = mDisabledColor;
					mBuyButtonPairNumber [10].GetComponent<Image> ().color = mHideColor;
				}
			}
			/** 第12皮肤 **/
			if (GamePref.sInstance.mIsHaveSkinIndex12)
			{
				// Skin twelve: array index 11 and VIP button 2.
				mSnakeGameObjects [11].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
				mSnakeGameObjects [11].GetComponent<Animator> ().enabled = true;
				mBuyButtonCoin [11].SetActive (false);
				if (GamePref.sInstance.mSkinIndex == 12) {
					mBuyButtonGameObjects [11].SetActive (true);
					mBuyButtonGameObjects [11].GetComponent<Image> ().color = mHideColor;
					mVIPButton [2].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [11].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [11].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [11].SetActive (false);
				}
			} else {    //未购买
				mSnakeGameObjects [11].GetComponent<Animator> ().enabled = false;
				mBuyButtonGameObjects [11].SetActive (true);
				mBuyButtonCoin [11].SetActive (true);
				if (GamePref.sInstance.mCoin >= 666) {
					mSnakeGameObjects [11].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
					mBuyButtonGameObjects [11].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [11].GetComponent<Button> ().interactable = true;

					mVIPButton [2].GetComponent<Image> ().color = mShowColor;
					mBuyButtonCoinNumber [11].GetComponent<Image> ().color = mShowColor;
					mBuyButtonPairNumber [11].GetComponent<Image> ().color = mHideColor;
				} else {
					mSnakeGameObjects [11].GetComponent<SkinSnake> ().ChangeSkinSnake (21);
					mBuyButtonGameObjects [11].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [11].GetComponent<Button> ().interactable = false;

					mVIPButton [2].GetComponent<Image> ().color = mDisColor;
					mBuyButtonCoinNumber [11].GetComponent<Image> ().color = mDisabledColor;
					mBuyButtonPairNumber [11].GetComponent<Image> ().color = mHideColor;
				}
			}
			/** 第13皮肤 **/
			if (GamePref.sInstance.mIsHaveSkinIndex13)
			{
				// Skin thirteen: array index 12 and VIP button 3.
				mSnakeGameObjects [12].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
				mSnakeGameObjects [12].GetComponent<Animator> ().enabled = true;
				mBuyButtonCoin [12].SetActive (false);
				if (GamePref.sInstance.mSkinIndex == 13) {
					mBuyButtonGameObjects [12].SetActive (true);
					mBuyButtonGameObjects [12].GetComponent<Image> ().color = mHideColor;
					mVIPButton [3].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [12].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [12].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [12].SetActive (false);
				}
			} else {    //未购买
				mSnakeGameObjects [12].GetComponent<Animator> ().enabled = false;
				mBuyButtonGameObjects [12].SetActive (true);
				mBuyButtonCoin [12].SetActive (true);
				if (GamePref.sInstance.mCoin >= 666) {
					mSnakeGameObjects [12].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
					mBuyButtonGameObjects [12].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [12].GetComponent<Button> ().interactable = true;

					mVIPButton [3].GetComponent<Image> ().color = mShowColor;
					mBuyButtonCoinNumber [12].GetComponent<Image> ().color = mShowColor;
					mBuyButtonPairNumber [12].GetComponent<Image> ().color = mHideColor;
				} else {
					mSnakeGameObjects [12].GetComponent<SkinSnake> ().ChangeSkinSnake (21);
					mBuyButtonGameObjects [12].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [12].GetComponent<Button> ().interactable = false;

					mVIPButton [3].GetComponent<Image> ().color = mDisColor;
					mBuyButtonCoinNumber [12].GetComponent<Image> ().color = mDisabledColor;
					mBuyButtonPairNumber [12].GetComponent<Image> ().color = mHideColor;
				}
			}
			/** 第14皮肤 **/
			if (GamePref.sInstance.mIsHaveSkinIndex14)
			{
				// Skin fourteen: array index 13 and VIP button 4.
				mSnakeGameObjects [13].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
				mSnakeGameObjects [13].GetComponent<Animator> ().enabled = true;
				mBuyButtonCoin [13].SetActive (false);
				if (GamePref.sInstance.mSkinIndex == 14) {
					mBuyButtonGameObjects [13].SetActive (true);
					mBuyButtonGameObjects [13].GetComponent<Image> ().color = mHideColor;
					mVIPButton [4].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [13].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [13].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [13].SetActive (false);
				}
			} else {    //未购买
				mSnakeGameObjects [13].GetComponent<Animator> ().enabled = false;
				mBuyButtonGameObjects [13].SetActive (true);
				mBuyButtonCoin [13].SetActive (true);
				if (GamePref.sInstance.mCoin >= 666) {
					mSnakeGameObjects [13].GetComponent<SkinSnake> ().ChangeSkinSnake (mCamera.gameObject.layer);
					mBuyButtonGameObjects [13].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [13].GetComponent<Button> ().interactable = true;

					mVIPButton [4].GetComponent<Image> ().color = mShowColor;
					mBuyButtonCoinNumber [13].GetComponent<Image> ().color = mShowColor;
					mBuyButtonPairNumber [13].GetComponent<Image> ().color = mHideColor;
				} else {
					mSnakeGameObjects [13].GetComponent<SkinSnake> ().ChangeSkinSnake (21);
					mBuyButtonGameObjects [13].GetComponent<Image> ().color = mHideColor;
					mBuyButtonGameObjects [13].GetComponent<Button> ().interactable = false;

					mVIPButton [4].GetComponent<Image> ().color = mDisColor;
					mBuyButtonCoinNumber [13].GetComponent<Image> ().color = mDisabledColor;
					mBuyButtonPairNumber [13].GetComponent<Image> ().color = mHideColor;
				}
			}
        } else {       		//订阅了 或 vip 模式下，统一显示总共5次的配对次数的皮肤;
			/** 将按钮换成选择或配对按钮 **/
			for (int i = 0; i < mVIPButton.Length; i++) {
				// When mIsCanShow is true, every VIP button takes sprite index 0 and the ownership
				// flags for skins ten to fourteen are not read. What is shown depends only on the
				// three subscription flags and mSkinIndex.
				mVIPButton [i].GetComponent<Image> ().sprite = mChangeSprites[0];
				mVIPButton [i].GetComponent<Image> ().SetNativeSize ();
			}

            //没有任何订阅时
            if (!GamePref.sInstance.WeekSubscription && !GamePref.sInstance.MonthSubscription && !GamePref.sInstance.YearSubscription)
            {
				// Without any subscription, the five snakes stay on the camera's layer and so
				// appear in colour, but their animators are off.
				mSnakeGameObjects[9].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[9].GetComponent<Animator>().enabled = false;
				mSnakeGameObjects[10].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[10].GetComponent<Animator>().enabled = false;
				mSnakeGameObjects[11].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[11].GetComponent<Animator>().enabled = false;
				mSnakeGameObjects[12].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[12].GetComponent<Animator>().enabled = false;
				mSnakeGameObjects[13].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[13].GetComponent<Animator>().enabled = false;

				// Buttons are activated with their pair numbers hidden. Their Image colours, coin
				// icons, coin numbers and interactable state are not set on this path and keep
				// earlier values.
				mBuyButtonGameObjects[9].SetActive(true);
                mBuyButtonPairNumber[9].GetComponent<Image>().color = mHideColor;
				mBuyButtonGameObjects[10].SetActive(true);
                mBuyButtonPairNumber[10].GetComponent<Image>().color = mHideColor;
				mBuyButtonGameObjects[11].SetActive(true);
				mBuyButtonPairNumber[11].GetComponent<Image>().color = mHideColor;
				mBuyButtonGameObjects[12].SetActive(true);
                mBuyButtonPairNumber[12].GetComponent<Image>().color = mHideColor;
				mBuyButtonGameObjects[13].SetActive(true);
                mBuyButtonPairNumber[13].GetComponent<Image>().color = mHideColor;

                //隐藏VIP小图标
				for (int i = 0; i < mVIPIcon.Length; i++)
				{
					// This gives the same visibility as the mIsCanShow-false path: crowns hidden,
					// VIP buttons shown.
					mVIPIcon [i].SetActive (false);
				}

				//显示省下的VIP
				for (int i = 0; i < mVIPButton.Length; i++)
				{
					mVIPButton [i].SetActive (true);
				}
            } else {		// vip 用户
				//显示VIP小图标
				for (int i = 0; i < mVIPIcon.Length; i++)
				{
					// Any one of the three subscription flags treats all five skins as unlocked:
					// crowns appear and the VIP buttons are deactivated.
					mVIPIcon [i].SetActive (true);
				}

				//隐藏省下的VIP
				for (int i = 0; i < mVIPButton.Length; i++)
				{
					mVIPButton [i].SetActive (false);
				}

				// All five snakes are coloured and animated as if owned.
				mSnakeGameObjects[9].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[9].GetComponent<Animator>().enabled = true;
				mSnakeGameObjects[10].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[10].GetComponent<Animator>().enabled = true;
				mSnakeGameObjects[11].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[11].GetComponent<Animator>().enabled = true;
				mSnakeGameObjects[12].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[12].GetComponent<Animator>().enabled = true;
				mSnakeGameObjects[13].GetComponent<SkinSnake>().ChangeSkinSnake(mCamera.gameObject.layer);
				mSnakeGameObjects[13].GetComponent<Animator>().enabled = true;

				//当皮肤是10/11/12/13/14的时候，显示选择按钮，
				if (GamePref.sInstance.mSkinIndex == 10) {
					// Only the selected skin among ten to fourteen keeps an active button, showing
					// just its pair number. At most one of these five checks can pass, because
					// mSkinIndex holds a single value.
					mBuyButtonGameObjects [9].SetActive (true);
					mBuyButtonGameObjects [9].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [9].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [9].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [9].SetActive (false);
				}
				// Skin eleven, array index 10.
				if (GamePref.sInstance.mSkinIndex == 11) {
					mBuyButtonGameObjects [10].SetActive (true);
					mBuyButtonGameObjects [10].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [10].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [10].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [10].SetActive (false);
				}
				// Skin twelve, array index 11.
				if (GamePref.sInstance.mSkinIndex == 12) {
					mBuyButtonGameObjects [11].SetActive (true);
					mBuyButtonGameObjects [11].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [11].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [11].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [11].SetActive (false);
				}
				// Skin thirteen, array index 12.
				if (GamePref.sInstance.mSkinIndex == 13) {
					mBuyButtonGameObjects [12].SetActive (true);
					mBuyButtonGameObjects [12].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [12].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [12].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [12].SetActive (false);
				}
				// Skin fourteen, array index 13. If mSkinIndex is below 10, all five buttons end
				// up inactive.
				if (GamePref.sInstance.mSkinIndex == 14) {
					mBuyButtonGameObjects [13].SetActive (true);
					mBuyButtonGameObjects [13].GetComponent<Image> ().color = mHideColor;
					mBuyButtonCoinNumber [13].GetComponent<Image> ().color = mHideColor;
					mBuyButtonPairNumber [13].GetComponent<Image> ().color = mShowColor;
				} else {
					mBuyButtonGameObjects [13].SetActive (false);
				}
			}
        }

        // Example: a camera on layer 8 gives 256 + 2097152 = 2097408, so it renders only layers 8
        // and 21. These are the two layer numbers Init passes to ChangeSkinSnake.
        mCamera.cullingMask = (1 << mCamera.gameObject.layer) + (1 << 21);  //只能拍摄到彩色蛇和黑色蛇的图片
        // Only the camera's layer is lit by mLight, so anything on layer 21 is rendered without
        // this light.
        mLight.GetComponent<Light>().cullingMask = (1 << mCamera.gameObject.layer);         //灯光只能照在蛇的身上
        // The event is sent after every button and layer is set, so listeners observe the final
        // state. No data argument is passed.
        DDEvent.SendEvent(GameEventType.ShowSnakeType_修改蛇的皮肤类型);                   //把显示当前蛇皮肤类型的字体改变皮肤
    }

    /// <summary>
    /// 获取屏幕全部的尺寸，传入x和y的百分比进去，就可以把这个位置转换成世界的坐标，然后让UGui的物体放在上面
    /// x_50 = 0     x_0 = -aaa/2      x_100 = +aaa/2     x的距离就是aaa
    /// y_50 = 0     y_0 = -bbb/2      y_100 = +bbb/2     y的距离就是bbb
    /// </summary>
    /// <param name="x_0_100">x_50 = 0     x_0 = -360   x_100 = +360</param>
    /// <param name="y_0_100">y_50 = 0     y_0 = -640   y_100 = +640</param>
    public static Vector2 GetPositionAtFullScreen(float x_0_100, float y_0_100)
    {
        // Maps percentages to coordinates centred on the screen middle, in a reference resolution
        // that keeps the screen's aspect ratio. An input of 50 maps to 0, 0 to minus half the
        // size, and 100 to plus half.
        float width;
        float height;
        // One mode fixes the width at 720 and derives the height; the other fixes the height at
        // 1280 and derives the width.
        if (DDPositionCenter.Is720Width_Tall高屏OrNoBannerAd)
        {
            width = 720;
            // Multiplying by 1.0f avoids integer division of Screen.height by Screen.width.
            // Example: 1080×2340 gives a height of 720×2340/1080 = 1560.
            height = width * (Screen.height * 1.0f / Screen.width);
        }
        else
        {
            height = 1280;
            // Example: 1080×1920 gives a width of 1280×1080/1920 = 720; a 1440×2560 screen also
            // yields 720.
            width = height * (Screen.width * 1.0f / Screen.height);
        }
        // Offsets from centre are scaled first and divided by 100 at the end. Example: width 720
        // and x of 75 give 720×25/100 = 180.
        float x = width * (x_0_100 - 50f);
        float y = height * (y_0_100 - 50f);
        // Inputs outside 0 to 100 are not clamped, so -10 or 110 give points beyond the screen
        // edge.
        return new Vector2(x, y) / 100f;
    }
}
