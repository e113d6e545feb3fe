/*
 * Main builds every object first and then passes standard input to PlayerConsole.Run, which loads
 * the scene on its first call and plays one command a line. Build starts from an empty scene and
 * creates, in order, the shared sprite and animator assets, the director and sound objects, the
 * blackout, the templates under a hidden holder, the main screen and the game board. Only at the
 * end does it hand gameDirectorCon the screens it switches between. The small helpers give every
 * object a name, and a parent where one is passed, so the console can find each object by its
 * path.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The start: builds the game's one scene in code with the real scripts, their fields set and their
/// buttons wired as the Unity scene would be, and hands it to the stand-in's console. Sprites and
/// clips are blank placeholders named after their role.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Sets how many face sprites go into mFbase and mFwork: entries 0 to 3, each with a base and a
    /// work sprite.
    /// </summary>
    const int chefCount = 4; // as in Resources/MasterValue
    /// <summary>
    /// One body sprite and one animator controller per body colour, so mBsprite and bAni get
    /// entries 0 to 2.
    /// </summary>
    const int colorCount = 3;

    public static void Main()
    {
        // Must come first: Run loads the scene on its first call, so everything has to exist
        // before that call.
        Build();
        // Reads commands until the input ends or the game quits, then writes PlayerPrefs.
        PlayerConsole.Run(Console.In);
    }

    public static void Build()
    {
        // Clears any earlier objects and reloads the saved settings, so calling Build again gives
        // one fresh scene rather than two.
        PlayerConsole.NewScene();

        // ---------- assets
        SO_collecID collecID = new SO_collecID();
        SO_mFsprite mF = new SO_mFsprite();
        SO_mBsprite mB = new SO_mBsprite();
        SO_bodyAni bodyAni = new SO_bodyAni();
        SO_bSushiImage bS = new SO_bSushiImage { bPlus = S("plus"), bBlock = S("block") };
        SO_tSushi tS = new SO_tSushi();
        for (int i = 0; i < chefCount; i++)
        {
            mF.mFbase.Add(S("chef" + i));
            mF.mFwork.Add(S("chef" + i + "Work"));
        }
        for (int i = 0; i < colorCount; i++)
        {
            mB.mBsprite.Add(S("body" + i));
            bodyAni.bAni.Add(new RuntimeAnimatorController { name = "body" + i });
        }
        // Ten menu indexes, 0 to 9, as in inDex_Phase: guestCon shows tS at the ordered index, and
        // the recipe buttons take sushiBimage 0 to 9.
        for (int i = 0; i < 10; i++)
        {
            bS.sushiBimage[i] = S("recipe" + i);
            tS.tS.Add(S("sushi" + i));
        }

        // ---------- directors
        Camera camera = Obj("Camera", null).AddComponent<Camera>();
        GameObject director = Obj("GameDirector", null);
        gameDirectorCon gameDirect = director.AddComponent<gameDirectorCon>();
        // DataCon shares the director's object; its Awake fills Singleton before any Start, and
        // MasterCollect is handed it below as savePalnB.
        DataCon data = director.AddComponent<DataCon>();

        GameObject soundObj = Obj("SoundDirector", null);
        soundObj.tag = "soundDirector";
        soundObj.AddComponent<AudioSource>();
        soundCon sound = soundObj.AddComponent<soundCon>();
        sound.uiBtnClick1 = A("click1");
        sound.uiBtnClick2 = A("click2");
        sound.uiBtnClick3 = A("click3");
        sound.upgrade = A("upgrade");
        sound.backBtnClick = A("back");
        sound.moneyWarning = A("moneyWarning");

        // The blackout's clip calls blackOutDone2 and then OffObject; it sits outside both screens.
        GameObject blackout = Img(null, "BlackOut", "blackout", false).gameObject;
        blackout.AddComponent<animationEvent>().gameDirect = gameDirect;
        Anim(blackout, "blackout", Clip((0.5f, "blackOutDone2"), (1f, "OffObject")), null);

        // ---------- prefabs, kept under an inactive holder as Unity keeps them out of the scene
        GameObject prefabs = Obj("Prefabs", null, false);
        // The collection's entry template, given to MasterCollect as MaShopPanel below.
        Button entry = Btn(prefabs, "Entry");
        MasterCollect_pannel pannel = entry.gameObject.AddComponent<MasterCollect_pannel>();
        pannel.potrait = Img(entry.gameObject, "Potrait", null);
        pannel.invenText = Txt(entry.gameObject, "Inven");
        pannel.speedText = Txt(entry.gameObject, "Speed");
        pannel.so_collecID = collecID;
        entry.onClick.AddListener(pannel.BClick_collectPannel);
        // guestCon copies this at the guest's position, under the guest row, each time a guest
        // pays.
        GameObject plusMoney = Obj("PlusMoney", prefabs);
        plusMoney.AddComponent<SpriteRenderer>().sprite = S("plusMoney");
        plusMoney.AddComponent<plusMoneyCon>();

        // ---------- main screen
        GameObject main = Obj("Main", null);
        mainCavasCon mainCon = main.AddComponent<mainCavasCon>();
        // Looping main music; optionCon gets this same source as mainBgm.
        AudioSource mainBgm = Music(main, "mainBgm");
        main.AddComponent<animationEvent>().gameDirect = gameDirect;
        // No clip plays on enable; once the startGame bool is set, the clip calls blackOutDone and
        // beltRotate at 0.5 and Event_MainToGmae at 1, which hides Main and shows the board.
        Anim(main, "main", null, Clip((0.5f, "blackOutDone"), (0.5f, "beltRotate"), (1f, "Event_MainToGmae")));
        mainCon.GoldTxt = Txt(main, "Gold");
        mainCon.DiaTxt = Txt(main, "Dia");
        Button leader = Btn(main, "Leaderboard");
        // Sign-in is this button's only listener, with no click sound, and LeaderBoard sits on the
        // button itself.
        leader.onClick.AddListener(leader.gameObject.AddComponent<LeaderBoard>().SignIn);
        mainCon.RecordInBtn = Txt(leader.gameObject, "Record");
        mainCon.newIcon = Img(main, "NewIcon", "newRecord").gameObject;
        // Btn adds its calls in the order given, so each screen action runs before its click
        // sound.
        Btn(main, "Collection", mainCon.BClick_masterCollect, sound.UIBclick1);
        Btn(main, "MarketButton", mainCon.bclick_marketOnOff, sound.UIBclick1);
        Btn(main, "Option", mainCon.bclick_optionOnOff, sound.UIBclick1);
        Btn(main, "Photo", mainCon.bclick_photoOnOff, sound.UIBclick1);
        Btn(main, "Start", mainCon.Bclick_startAni, sound.UIBclick1);

        mainCon.firstNotice = Img(main, "FirstNotice", "notice", false).gameObject;
        Btn(mainCon.firstNotice, "NoticeOK", mainCon.bclick_noticOnOff, sound.UIBclick2);
        mainCon.Image_ExitGame = Img(main, "ExitDialog", "exitDialog", false).gameObject;
        // ExitYes is wired without a sound, unlike ExitNo.
        Btn(mainCon.Image_ExitGame, "ExitYes", mainCon.Bclick_ExitGame);
        Btn(mainCon.Image_ExitGame, "ExitNo", mainCon.Bclick_GoHome, sound.UIbackBtnClick);

        mainCon.optionPanel = Img(main, "OptionPanel", "optionPanel", false).gameObject;
        optionCon option = mainCon.optionPanel.AddComponent<optionCon>();
        option.mainBgm = mainBgm;
        // Both toggles start on; see Tgl for why building them calls neither handler.
        option.soundToggle = Tgl(mainCon.optionPanel, "SoundToggle", option.soundToggleOnOff);
        option.tutorialToggle = Tgl(mainCon.optionPanel, "TutorialToggle", option.tutorialToggleOnOff);

        mainCon.PhotoPanel = Obj("PhotoPanel", main, false);
        albumCon album = mainCon.PhotoPanel.AddComponent<albumCon>();
        album.so_mFsprite = mF;
        album.so_mBsprite = mB;
        // Three cats fill phtoMbody and phtoMhead at indexes 0 to 2, each with a body and a head
        // renderer.
        for (int i = 0; i < 3; i++)
        {
            GameObject cat = Obj("Cat" + (i + 1), mainCon.PhotoPanel);
            album.phtoMbody[i] = Obj("Body", cat).AddComponent<SpriteRenderer>();
            album.phtoMhead[i] = Obj("Head", cat).AddComponent<SpriteRenderer>();
        }
        mainCon.PhotoPanel2 = Img(main, "PhotoFrame", "photoFrame", false).gameObject;
        // PhotoClose calls the same bclick_photoOnOff as the main Photo button.
        Btn(mainCon.PhotoPanel2, "PhotoClose", mainCon.bclick_photoOnOff, sound.UIbackBtnClick);

        // The collection builds its entries in Start and then hides itself, so it is active here.
        GameObject collect = Img(main, "MasterCollect", "collectPanel").gameObject;
        MasterCollect mc = collect.AddComponent<MasterCollect>();
        mainCon.masterCollect = collect;
        mc.savePalnB = data;
        mc.so_collecID = collecID;
        mc.so_mBsprite = mB;
        mc.so_mFsprite = mF;
        mc.lockPanel = S("lockPanel");
        mc.unlockPanel = S("unlockPanel");
        // Index i holds the call for the tab named Tab(i + 1), so Tab1 runs Click_ButtonTab0.
        UnityAction[] tabs = { mc.Click_ButtonTab0, mc.Click_ButtonTab1, mc.Click_ButtonTab2 };
        for (int i = 0; i < 3; i++)
        {
            Button tab = Btn(collect, "Tab" + (i + 1), tabs[i], sound.UIBclick2);
            // The tab's own Image, which Btn created, plus a separate Face image inside it.
            mc.tab[i] = tab.GetComponent<Image>();
            mc.tabFace[i] = Img(tab.gameObject, "Face", null);
        }
        mc.head = Img(collect, "Head", null);
        mc.body = Img(collect, "Body", null);
        mc.name = Txt(collect, "Name");
        mc.story = Txt(collect, "Story");
        mc.invenTxt = Txt(collect, "Inven");
        mc.speedTxt = Txt(collect, "Speed");
        mc.LockMasterPanel = Obj("LockPanel", collect, false);
        // Each price label is a child of its buy button, whose object Btn's returned Button
        // supplies.
        mc.goldIndex = Txt(Btn(mc.LockMasterPanel, "BuyGold", mc.click_purchaseGold, sound.UIBtnUpgrade).gameObject, "Price");
        mc.diaIndex = Txt(Btn(mc.LockMasterPanel, "BuyDia", mc.click_puchaseDia, sound.UIBtnUpgrade).gameObject, "Price");
        mc.upgradeMasterPanel = Obj("UpgradePanel", collect);
        mc.hireButton = Btn(mc.upgradeMasterPanel, "Hire", mc.Clci_ButtonHire, sound.UIBtnUpgrade);
        mc.hireButtonTxt = Txt(mc.hireButton.gameObject, "Label");
        mc.invenUpButton = Btn(mc.upgradeMasterPanel, "InvenUp", mc.click_invenUp, sound.UIBtnUpgrade);
        mc.invenUpButtonTxt = Txt(mc.invenUpButton.gameObject, "Cost");
        mc.speedUpButton = Btn(mc.upgradeMasterPanel, "SpeedUp", mc.click_speedUp, sound.UIBtnUpgrade);
        mc.speedUpButtonTxt = Txt(mc.speedUpButton.gameObject, "Cost");
        // The inactive entry template from the prefab holder.
        mc.MaShopPanel = entry.gameObject;
        mc.ContentPanel = Obj("Content", collect);
        Btn(collect, "Back", mc.Click_ButtonBack, sound.UIbackBtnClick);

        // The market opens over the collection too.
        GameObject market = Img(main, "Market", "market", false).gameObject;
        marketCon shop = market.AddComponent<marketCon>();
        mainCon.market = market;
        // Both the main screen and the collection hold the market, so either can open it.
        mc.market = market;
        for (int i = 0; i < 6; i++)
        {
            // A fresh copy each turn: the lambdas would otherwise all read the shared loop
            // variable after the loop ends, and every pack would get 6.
            int pack = i;
            Btn(market, "Pack" + i, () => shop.OnBtnPurchaseClicked(pack), sound.UIBclick2);
        }
        Btn(market, "MarketClose", mainCon.bclick_marketOnOff, sound.UIbackBtnClick);

        // ---------- game screen; BoardCon2 hides it in its Start
        GameObject board = Obj("Board", null);
        BoardCon2 bc = board.AddComponent<BoardCon2>();
        board.AddComponent<AudioSource>();
        bc.gameOverSound = A("gameOver");
        bc.heartSound = A("heart");
        bc.inGameMusic = Music(Obj("Music", board), "inGameBgm");
        bc.text_money = Txt(board, "Money");
        bc.MoneyCoin = Img(board, "Coin", "coin").GetComponent<RectTransform>();
        bc.text_day = Txt(board, "Day");
        bc.text_dayNum = Txt(board, "DayNum");
        bc.timeNeedle = Img(board, "Needle", "needle").GetComponent<RectTransform>();
        bc.angryBarRed = S("angryBarRed");
        bc.angryBarWhite = S("angryBarWhite");
        bc.angrtBar = Img(board, "AngryBar", null);
        // The bar starts red, and the face starts as face1 below.
        bc.angrtBar.sprite = bc.angryBarRed;
        bc.angrySlider = Obj("AngrySlider", board).AddComponent<Slider>();
        bc.face1 = S("face1");
        bc.face2 = S("face2");
        bc.face3 = S("face3");
        bc.face4 = S("face4");
        bc.boardFace = Img(board, "Face", null).gameObject;
        bc.boardFace.GetComponent<Image>().sprite = bc.face1;
        // Raised 100 above the guest row at y 0; each heartCon is given this transform as catHead.
        bc.boardFace.transform.position = new Vector3(0, 100, 0);
        bc.chureButton = Btn(board, "Chure", bc.Bclick_ChureOn);
        Btn(board, "Pause", bc.bClick_PauseOrPlay, sound.UIBclick2);
        bc.PausePanel = Img(board, "PausePanel", "pausePanel", false).gameObject;
        Btn(bc.PausePanel, "Resume", bc.bClick_PauseOrPlay, sound.UIBclick2);
        // Home only switches the blackout on; its clip's events carry on from there.
        Btn(bc.PausePanel, "Home", () => blackout.SetActive(true), sound.UIbackBtnClick);

        GameObject warning = Img(board, "MoneyWarning", "moneyWarning", false).gameObject;
        warning.AddComponent<moneyWarningCon>().warningSound = sound;

        // Guests sit in a row below the cat's head, where their hearts fly.
        GameObject guests = Obj("Guests", board);
        guestGroupCon group = guests.AddComponent<guestGroupCon>();
        guests.AddComponent<AudioSource>();
        group.chureSound = A("chure");
        group.enterGeustSound = A("enterGuest");
        Sprite guestSprite = S("guest");
        Sprite heartSprite = S("heart");
        // Nine slots, 0 to 8, spaced 60 apart from x = -240: slot 0 at -240, slot 4 at 0, slot 8
        // at 240.
        for (int i = 0; i < 9; i++)
        {
            // Each starts inactive; when switched on, a guest's OnEnable clears its slot's entries
            // in Singleton by guestNum.
            GameObject g = Obj("Guest" + i, guests, false);
            g.transform.position = new Vector3(i * 60 - 240, 0, 0);
            g.AddComponent<SpriteRenderer>().sprite = guestSprite;
            guestCon gc = g.AddComponent<guestCon>();
            // Must match the heart's guestNum below, since the heart sets mealEnd at its number
            // and guestCon reads it at its own.
            gc.guestNum = i;
            gc.so_tSushi = tS;
            gc.plusMoney = plusMoney;
            gc.orderImage = Obj("Order", g).AddComponent<SpriteRenderer>();
            gc.heart = Obj("Heart", g, false);
            gc.heart.transform.position = g.transform.position;
            // The heart starts at its guest's position at zero scale.
            gc.heart.transform.localScale = new Vector3(0, 0, 0);
            gc.heart.AddComponent<SpriteRenderer>().sprite = heartSprite;
            heartCon hc = gc.heart.AddComponent<heartCon>();
            hc.guestNum = i;
            hc.mainCamera = camera;
            hc.catHead = bc.boardFace.transform;
            group.guest[i] = g;
        }

        // The chef lines and the recipe panel over them.
        GameObject tutorial = Obj("Tutorial", board, false);
        tutorialCon tc = tutorial.AddComponent<tutorialCon>();
        GameObject bottom = Obj("Bottom", board);
        BottomArea bottomArea = bottom.AddComponent<BottomArea>();
        // Hidden until Event_MainToGmae switches it on together with the board.
        GameObject lines = Obj("MasterList", bottom, false);
        MasterList ml = lines.AddComponent<MasterList>();
        ml.Panel_Pause = bc.PausePanel;
        ml.moneyWarning = warning;
        UnityAction[] hires = { ml.Click_AddMaster1, ml.Click_AddMaster2, ml.Click_AddMaster3 };
        UnityAction[] tutoSlots = { tc.bClick_tuto2Pass1, tc.bClick_tuto2Pass2 };
        // Three lines, numbered 0 to 2 in PanelLineNum and named Line1 to Line3.
        for (int l = 0; l < 3; l++)
        {
            // Each line starts hidden, as does its body below.
            GameObject line = Obj("Line" + (l + 1), lines, false);
            MasterList_Panel p = line.AddComponent<MasterList_Panel>();
            line.AddComponent<AudioSource>().clip = A("makeSushi");
            p.BottomAreaCon = bottomArea;
            p.PanelLineNum = l;
            p.so_mFsprite = mF;
            p.so_mBsprite = mB;
            p.so_bAni = bodyAni;
            p.so_bSimage = bS;
            p.mPotrait = Img(line, "Potrait", null);
            p.text_name = Txt(line, "Name");
            p.speedTxt = Txt(line, "Speed");
            p.workingCircle = Img(line, "Working", "working", false).gameObject;
            p.topMasterBody = Obj("Body", line, false);
            p.topMasterBody.AddComponent<Animator>();
            p.TopMasterHead = Obj("Head", p.topMasterBody);
            p.TopMasterHead.AddComponent<SpriteRenderer>();
            for (int s = 0; s < 6; s++)
            {
                // Copied for the same reason as pack, so slots 0 to 5 each keep their own number.
                int slotNum = s;
                Button slot = Btn(line, "Slot" + s, () => p.Click_ButtonPlustRecipe(slotNum));
                if (l == 0 && s < 2)
                {
                    slot.onClick.AddListener(tutoSlots[s]);
                }
                MasterList_Rb rb = slot.gameObject.AddComponent<MasterList_Rb>();
                rb.PanelLineNum = l;
                rb.cTimeImage = Img(slot.gameObject, "Timer", null, false).gameObject;
                p.RecipeButton[s] = slot;
            }
            Btn(line, "Fire", p.Click_ButtonFire, sound.UIbackBtnClick);
            ml.Panel_MasterList[l] = line;
            // The hire buttons sit under MasterList itself rather than inside a line, so they can
            // show while their line is hidden; hires[l] maps Hire1 to Click_AddMaster1.
            ml.Button_MasterEmploy[l] = Btn(lines, "Hire" + (l + 1), hires[l], sound.UIBtnUpgrade).gameObject;
        }
        // Hidden until BottomArea shows it over the lines.
        bottomArea.recipePanel = Img(bottom, "Recipes", "recipePanel", false).gameObject;
        RecipeCon recipes = bottomArea.recipePanel.AddComponent<RecipeCon>();
        recipes.BottomAreaCon = bottomArea;
        recipes.moneyWarning = warning;
        for (int r = 0; r < 10; r++)
        {
            int recipeNum = r;
            // Every recipe button calls bClick_recipe0 with its own index, then passes tutorial
            // page 3.
            Button recipe = Btn(bottomArea.recipePanel, "Recipe" + r, () => recipes.bClick_recipe0(recipeNum), tc.bClick_tuto3Pass);
            // Replaces the sprite Btn named after the button with the recipe's own image.
            recipe.GetComponent<Image>().sprite = bS.sushiBimage[r];
        }

        // The weekly reward: its clip stops time once it has shown.
        GameObject rewardObj = Img(board, "Reward", "rewardPanel", false).gameObject;
        weekRewardCon reward = rewardObj.AddComponent<weekRewardCon>();
        rewardObj.AddComponent<animationEvent>();
        // Each time the panel is shown, the clip plays again and calls stopAniWeekReward at 0.5.
        Anim(rewardObj, "reward", Clip((0.5f, "stopAniWeekReward")), null);
        bc.rewardPanel = rewardObj;
        reward.text_title = Txt(rewardObj, "Title");
        reward.boardCon = bc;
        reward.so_mFs = mF;
        reward.rewardMoney = S("rewardMoney");
        reward.rewardChure = S("rewardChure");
        reward.plusInven = S("plusInven");
        reward.plusSpeed = S("plusSpeed");
        // Three picks, each tied through masterPanel to the line with the same index.
        for (int i = 0; i < 3; i++)
        {
            int pick = i;
            Button b = Btn(rewardObj, "Pick" + (i + 1), () => reward.rewardBtnClick0(pick), sound.UIBtnUpgrade);
            reward.imageL[i] = Img(b.gameObject, "Left", null);
            reward.imageR[i] = Img(b.gameObject, "Right", null);
            reward.textR[i] = Txt(b.gameObject, "Amount");
            reward.masterPanel[i] = ml.Panel_MasterList[i].GetComponent<MasterList_Panel>();
        }

        // Tutorial pages 2 and 3 go on through line 1's slots and the recipes; the others have a
        // button of their own.
        tc.panel1 = ml.Panel_MasterList[0].GetComponent<MasterList_Panel>();
        // Index t belongs to page Tuto(t + 1): t = 3 gives Tuto4 a Next button that calls
        // bClick_tuto4Pass.
        UnityAction[] pages = { tc.bClick_tuto1Pass, null, null, tc.bClick_tuto4Pass, tc.bClick_tuto5Pass, tc.bClick_tuto6Pass, tc.bClick_tuto7Pass, tc.bClick_tuto8Pass };
        for (int t = 0; t < 8; t++)
        {
            tc.tuto[t] = Img(tutorial, "Tuto" + (t + 1), "tuto" + (t + 1), false).gameObject;
            if (pages[t] != null)
            {
                // Several pages share the name Next; the console's click finds only active
                // objects, so with one page open it reaches that page's button.
                Btn(tc.tuto[t], "Next", pages[t], sound.UIBclick2);
            }
        }

        GameObject over = Img(board, "GameOver", "gameOverPanel", false).gameObject;
        gameOverCon overCon = over.AddComponent<gameOverCon>();
        overCon.nowRecord = Txt(over, "Days");
        overCon.nowGold = Txt(over, "Coins");
        // Like Home, OK only switches the blackout on.
        Btn(over, "GameOverOK", () => blackout.SetActive(true), sound.UIBclick1);

        // Set last, once every screen exists; the director's Update shows gameOverPanel once a
        // started run's gauge reaches 1.
        gameDirect.mainCanvas = main;
        gameDirect.gameBoard = board;
        gameDirect.masterList = lines;
        gameDirect.tutorial = tutorial;
        gameDirect.pausePanel = bc.PausePanel;
        gameDirect.gameOverPanel = over;
    }

    /// <summary>
    /// Parents the object before setting its state, so an inactive parent hides all of its children
    /// from activeInHierarchy and from the console's click and show.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent.transform);
        }
        g.SetActive(active);
        return g;
    }

    static Sprite S(string name)
    {
        // A null name gives no sprite, for images whose sprite is set later or stays empty.
        return name == null ? null : new Sprite { name = name };
    }

    static AudioClip A(string name)
    {
        return new AudioClip { name = name };
    }

    static Image Img(GameObject parent, string name, string sprite, bool active = true)
    {
        Image image = Obj(name, parent, active).AddComponent<Image>();
        image.sprite = S(sprite);
        return image;
    }

    static Text Txt(GameObject parent, string name)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The button's image gets a sprite named after the button, and the calls are added in the
    /// order given.
    /// </summary>
    static Button Btn(GameObject parent, string name, params UnityAction[] calls)
    {
        Button button = Img(parent, name, name).gameObject.AddComponent<Button>();
        foreach (UnityAction call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    /// <summary>
    /// Starts on, as in the scene; the listener is added after, so building saves nothing.
    /// </summary>
    static Toggle Tgl(GameObject parent, string name, UnityAction handler)
    {
        Toggle toggle = Obj(name, parent).AddComponent<Toggle>();
        toggle.isOn = true;
        // The new value is dropped, and the handler is called with none.
        toggle.onValueChanged.AddListener(on => handler());
        return toggle;
    }

    static AudioSource Music(GameObject owner, string clip)
    {
        AudioSource music = owner.AddComponent<AudioSource>();
        music.clip = A(clip);
        // Loops, so the music plays on until it is stopped.
        music.loop = true;
        return music;
    }

    static AnimationClip Clip(params (float, string)[] events)
    {
        AnimationClip clip = new AnimationClip();
        // Each event pairs a time with the name of the method the clip calls at that time.
        clip.events.AddRange(events);
        return clip;
    }

    /// <summary>
    /// An Animator playing onEnable when enabled, and startGame when that bool is set.
    /// </summary>
    static void Anim(GameObject owner, string name, AnimationClip onEnable, AnimationClip startGame)
    {
        RuntimeAnimatorController controller = new RuntimeAnimatorController { name = name, onEnable = onEnable };
        if (startGame != null)
        {
            // A clip goes under the startGame bool only when one is given; the blackout and the
            // reward get none.
            controller.boolClips["startGame"] = startGame;
        }
        owner.AddComponent<Animator>().runtimeAnimatorController = controller;
    }
}
