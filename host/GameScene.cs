/*
 * Builds scene 2 entirely in code: objects are created through Kit, their private fields are
 * filled by name with Kit.Set, and shared transforms (markers, pools, spawn points) are handed to
 * the scripts that use them. Build creates persistent objects first, then the UI, the ship,
 * bullets, units, pickups, obstacles, boss, meteors, spawner, view and managers, appending
 * top-level objects to an order list that is passed to Kit.Fill and, without the player, to
 * Kit.Activate. WireButtons runs last and registers every button of the station, shop and result
 * panels with Buttons, so typed clicks can reach the managers.
 */
using System;
using System.Collections.Generic;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

// Scene 2: the station and its stages. World units: the camera shows x -2.8..2.8, y -5..5; obstacles
// fall from y 6 in the line of fire of the ship at y -4 (no script moves it) and must not reach y -3.
public static class GameScene
{
    /// <summary>
    /// The booster is placed half a unit below this (-4.5), the three bullet spawns half a unit
    /// above (-3.5), and the unit spawn slots at y -3.6 and -4.3 around it.
    /// </summary>
    const float ShipY = -4f;
    /// <summary>
    /// Marker reads this field, so it must be assigned (as Build does each run) before any Marker
    /// call.
    /// </summary>
    static GameObject markers;

    public static void Build()
    {
        // The persistent objects are built before anything here, and activated through
        // Persistent.Activate just before the scene's own order.
        GameObject[] kept = Persistent.Build();
        var order = new List<GameObject>();

        GameObject camera = Kit.Root("MainCamera");
        camera.AddComponent<CameraShaker>();
        GameHost.Mark(camera);
        order.Add(camera);

        markers = Kit.Root("Markers");
        // BulletTop and BulletBottom are the height bounds every bullet gets as maxHeightTr and
        // minHeightTr.
        Transform bulletTop = Marker("BulletTop", 2.8f, 5.5f), bulletBottom = Marker("BulletBottom", 0f, -6f);
        // ShipLine (y -3) becomes each obstacle kind's minHeightTr and RigidLine (y -1) its
        // rigidLineTr.
        Transform shipLine = Marker("ShipLine", 0f, -3f), rigidLine = Marker("RigidLine", 0f, -1f);
        // FallTop (y 7) and FallBottom (y -6) bound the meteors and boss sub-patterns through
        // maxPointTr and minPointTr.
        Transform fallTop = Marker("FallTop", 0f, 7f), fallBottom = Marker("FallBottom", 0f, -6f);
        order.Add(markers);

        // ---- station UI (no Awake of their own but LobyUI's) ----
        order.Add(Ui<MoneyUIManager>().gameObject);
        order.Add(Ui<SpUIManager>().gameObject);
        order.Add(Ui<StageUIManager>().gameObject);
        order.Add(Ui<PassiveSkillUIManager>().gameObject);
        order.Add(Ui<UnitSkillUIManager>().gameObject);
        UnitEquipUIManager unitEquipUI = Ui<UnitEquipUIManager>();
        // Created inactive and registered as a piece, so a named show reports it as off until
        // something shows it; WireButtons later puts its quit button under it.
        Kit.Set(unitEquipUI, "newUnitSlotPanel", Kit.Piece("newUnitSlotPanel", unitEquipUI.gameObject, false));
        order.Add(unitEquipUI.gameObject);
        // The station's option button is the option menu's own, which OptionUI holds.
        GameUIManager gameUI = Ui<GameUIManager>();
        // Relies on an OptionUI already present when this runs; both managers then hold the same
        // button object.
        Kit.Set(gameUI, "optionButton", Kit.Field(Kit.Script<OptionUI>(), "optionButton"));
        order.Add(gameUI.gameObject);
        order.Add(Ui<AdUIManager>().gameObject);
        order.Add(Ui<RentUIManager>().gameObject);
        // Kept because ShopManager and RestoreManager both receive this same instance and
        // WireButtons hangs the shop's buttons under it.
        ShopUI shopUI = Ui<ShopUI>();
        order.Add(shopUI.gameObject);
        order.Add(AircraftCards());
        order.Add(CoreCards());
        order.Add(Ui<CoreEquipUIManager>().gameObject);
        order.Add(Loby());
        order.Add(Ui<MoneyGetAnimManager>().gameObject);
        order.Add(Ui<AircraftSpriteManager>().gameObject);
        order.Add(Ui<CoreSpriteManager>().gameObject);

        // ---- the ship, its bullets, the units ----
        GameObject player = Kit.Root("Player");
        player.tag = "Player";
        // The ship stays at this height; it carries the Player tag and a trigger circle of radius
        // 0.5.
        player.transform.position = new Vector3(0f, ShipY, 0f);
        PlayerGun gun = player.AddComponent<PlayerGun>();
        Animator playerAnimator = player.AddComponent<Animator>();
        Circle(player, 0.5f, true);
        SpriteRenderer booster = Kit.Obj("Booster", player, 0f, ShipY - 0.5f).AddComponent<SpriteRenderer>();
        var spawns = new Transform[3];
        var pools = new Transform[3];
        GameObject bulletPools = Kit.Root("PlayerBulletPools");
        // Three bullet pools of eight bullets each (24 in all); PlayerGun pairs pool i with spawn
        // i by array index, and each bullet gets speed 10 and a non-trigger collider.
        for (int i = 0; i < 3; i++)
        {
            spawns[i] = Kit.Obj("BulletSpawn" + i, player, 0f, ShipY + 0.5f).transform;
            GameObject pool = Kit.Obj("PlayerBulletPool" + i, bulletPools);
            pools[i] = pool.transform;
            for (int j = 0; j < 8; j++)
            {
                GameObject b = Bullet<PlayerBullet>("PlayerBullet", pool, false, bulletTop, bulletBottom);
                Kit.Set(b.GetComponent<PlayerBullet>(), "speed", 10f);
            }
        }
        Kit.Set(gun, "bulletPoolTrs", pools);
        Kit.Set(gun, "bulletSpawnTrs", spawns);
        order.Add(bulletPools);

        // Ten 0.2-second hit effects in one pool, shared by every hitting unit bullet through
        // hitEffectPoolTr.
        GameObject hitEffects = Effects("HitEffectPool", 10, 0.2f);
        order.Add(hitEffects);
        GameObject unitPool = Kit.Root("UnitPool");
        GameObject spawnPoints = Kit.Root("UnitSpawnPoints");
        // Rows are (x, y) of the four unit spawn points, e.g. row 2 is (-0.35, -4.3); RentManager
        // takes child 0 and UnitEquipManager the whole parent.
        float[,] slot = { { -0.35f, -3.6f }, { 0.35f, -3.6f }, { -0.35f, -4.3f }, { 0.35f, -4.3f } };
        for (int i = 0; i < 4; i++) Kit.Obj("UnitSpawnPoint" + i, spawnPoints, slot[i, 0], slot[i, 1]);
        Units(unitPool, hitEffects.transform, bulletTop, bulletBottom);
        GameObject rentPool = Kit.Root("RentUnitPool");
        // The rent pool holds a marked, inactive BlackHole and then the Sun unit with six plain
        // bullets.
        GameHost.Mark(Kit.Obj("BlackHole", rentPool, false));
        Unit<SunGun>("Sun", rentPool, 6, p => Plain(p));
        order.Add(spawnPoints);
        order.Add(unitPool);
        order.Add(rentPool);

        GameObject boosterColor = Kit.Root("BoosterParticleColor");
        // The booster's renderer is handed to BoosterParticleColor.
        Kit.Set(boosterColor.AddComponent<BoosterParticleColor>(), "boosterRenderer", booster);

        // ---- obstacles, coins, effects, boss, meteors, background ----
        GameObject coins = Coins(player.transform);
        // Each of these pools holds four sub-pools, one per physical size, of three 0.5-second
        // effects.
        GameObject explosions = SizedEffects("ExplosionPool", 3, 0.5f);
        GameObject broken = SizedEffects("BrokenEffectPool", 3, 0.5f);
        order.Add(coins);
        order.Add(explosions);
        order.Add(broken);
        // Parallel tables indexed by size: index 0 gives hp 2, velocity -1, radius 0.3; index 3
        // gives hp 6, velocity -0.7, radius 0.8.
        float[] hp = { 2f, 3f, 4f, 6f }, speed = { -1f, -1f, -0.8f, -0.7f }, radius = { 0.3f, 0.45f, 0.6f, 0.8f };
        GameObject obstaclePools = Kit.Root("ObstaclePools");
        var obstaclePoolTrs = new Transform[4];
        for (int s = 0; s < 4; s++)
        {
            var size = (ObstacleScriptable.physicalSize)s;
            // One ObstacleScriptable per size, shared by all four obstacles of that pool, so
            // changing it affects the whole pool.
            ObstacleScriptable kind = Kind("Obstacle" + size, size, hp[s], speed[s], shipLine, rigidLine);
            GameObject pool = Kit.Obj("ObstaclePool" + size, obstaclePools);
            obstaclePoolTrs[s] = pool.transform;
            for (int j = 0; j < 4; j++)
            {
                // Sixteen obstacles in all; each starts inactive with the Obstacle tag, a
                // gravity-1 body, a solid circle and an HpText child for its hit points.
                GameObject o = Kit.Obj("Obstacle" + size, pool, false);
                o.tag = "Obstacle";
                CustomObstacle co = o.AddComponent<CustomObstacle>();
                Body(o, 1f);
                Circle(o, radius[s], false);
                Kit.Set(co, "isRandomType", true);
                Kit.Set(co, "spriteRenderer", o.AddComponent<SpriteRenderer>());
                Kit.Set(co, "textMesh", Kit.Obj("HpText", o).AddComponent<TextMesh>());
                Kit.Set(co, "rb", o.GetComponent<Rigidbody2D>());
                co.os = kind;
                co.explosionPoolTr = explosions.transform;
                // Effect and coin pools are shared by every obstacle; only the brokenEffectPoolTr
                // is set by name, the others are public fields.
                Kit.Set(co, "brokenEffectPoolTr", broken.transform);
                co.coinPoolTr = coins.transform;
            }
        }
        order.Add(obstaclePools);

        GameObject lastHolder = Kit.Root("LastObstacleHolder");
        // Starts inactive at y 6 with a gravity-0 body; its kind is size S with hp 0 and velocity
        // -1.
        GameObject last = Kit.Obj("LastObstacle", lastHolder, 0f, 6f, false);
        GameHost.Mark(last);
        LastObstacle lastObstacle = last.AddComponent<LastObstacle>();
        Kit.Set(lastObstacle, "rb", Body(last, 0f));
        Kit.Set(lastObstacle, "os", Kind("LastObstacle", ObstacleScriptable.physicalSize.S, 0f, -1f, shipLine, rigidLine));
        order.Add(lastHolder);

        BossObstacle boss = Boss(shipLine, rigidLine);
        // The boss's parent holder, which also carries its explosion points and effects, is what
        // goes into order.
        order.Add(boss.transform.parent.gameObject);

        GameObject meteors = Kit.Root("Meteors");
        MeteorSpawner meteorSpawner = Kit.Make<MeteorSpawner>("MeteorSpawner", meteors);
        // Deactivated right after creation, so its warning and meteor children sit under an
        // inactive parent until it is switched on; it shows every 6 to 12 seconds by its min and
        // max fields.
        meteorSpawner.gameObject.SetActive(false);
        MeteorWarning warning = Kit.Obj("MeteorWarning", meteorSpawner.gameObject, 0f, 4f, false).AddComponent<MeteorWarning>();
        GameHost.Mark(warning.gameObject);
        Kit.Set(warning, "runTime", 1.5f);
        Kit.Set(warning, "playerTr", player.transform);
        // One meteor at (0, 6.5) with speed 400, between the fall markers.
        Meteor meteor = Falling<Meteor>("Meteor", meteorSpawner.gameObject, 0f, 6.5f, 400f, fallTop, fallBottom);
        Kit.Set(meteorSpawner, "warning", warning);
        Kit.Set(meteorSpawner, "meteor", meteor);
        Kit.Set(meteorSpawner, "minShowTime", 6f);
        Kit.Set(meteorSpawner, "maxShowTime", 12f);

        BossSubPatternSpawner subSpawner = Kit.Make<BossSubPatternSpawner>("BossSubPatternSpawner", meteors);
        subSpawner.gameObject.SetActive(false);
        var warnings = new BossSubPatternWarning[2];
        var patterns = new BossSubPattern[2];
        // Two lanes, x -1.8 for index 0 and 1.8 for index 1; warning i (y 4, run time 1 s) belongs
        // to pattern i (y 6.5, speed 300).
        for (int i = 0; i < 2; i++)
        {
            float x = i == 0 ? -1.8f : 1.8f;
            warnings[i] = Kit.Obj("SubPatternWarning" + i, subSpawner.gameObject, x, 4f, false).AddComponent<BossSubPatternWarning>();
            GameHost.Mark(warnings[i].gameObject);
            Kit.Set(warnings[i], "runTime", 1f);
            patterns[i] = Falling<BossSubPattern>("SubPattern" + i, subSpawner.gameObject, x, 6.5f, 300f, fallTop, fallBottom);
        }
        Kit.Set(subSpawner, "warnings", warnings);
        Kit.Set(subSpawner, "patterns", patterns);
        Kit.Set(subSpawner, "minShowTime", 3f);
        Kit.Set(subSpawner, "maxShowTime", 6f);
        order.Add(meteors);

        // Added to order only after the managers; it gets a single spawn point at (0, 6) and a
        // boss spawn point at (0, 7).
        ObstacleSpawner spawner = Kit.Make<ObstacleSpawner>("ObstacleSpawner");
        Transform[] spawnAt = { Kit.Obj("SpawnPoint", spawner.gameObject, 0f, 6f).transform };
        Kit.Set(spawner, "obstaclePoolTrs", obstaclePoolTrs);
        Kit.Set(spawner, "spawnPointTrs", spawnAt);
        Kit.Set(spawner, "coinPoolTr", coins.transform);
        Kit.Set(spawner, "lastObstacle", lastObstacle);
        Kit.Set(spawner, "bossObstacle", boss);
        Kit.Set(spawner, "bossSpawnTr", Kit.Obj("BossSpawnPoint", spawner.gameObject, 0f, 7f).transform);
        Kit.Set(spawner, "meteorSpawner", meteorSpawner);
        Kit.Set(spawner, "bossSubPatternSpawner", subSpawner);
        // A full wave of 5 and a wave time of 4 seconds.
        Kit.Set(spawner, "fullWave", 5);
        Kit.Set(spawner, "waveTime", 4f);

        GameObject station = Kit.Root("StationView");
        station.AddComponent<SpriteRenderer>();
        order.Add(station);
        // ViewChanger receives both the normal and the rent unit pools, together with the station
        // view and the player.
        ViewChanger view = Kit.Make<ViewChanger>("ViewChanger");
        Kit.Set(view, "animator", view.gameObject.AddComponent<Animator>());
        Kit.Set(view, "stationView", station);
        Kit.Set(view, "player", player);
        Kit.Set(view, "unitPoolTrs", new[] { unitPool.transform, rentPool.transform });
        order.Add(view.gameObject);

        // ---- managers, in the order their Awake/Init read each other ----
        StageManager stage = Manager<StageManager>(order);
        // StageManager's test field gets a test component on its own object.
        Kit.Set(stage, "test", stage.gameObject.AddComponent<test>());
        Manager<MoneyManager>(order);
        Manager<SpManager>(order);
        Manager<AdManager>(order);
        Manager<PassiveSkillManager>(order);
        PlayerRefreshManager refresh = Manager<PlayerRefreshManager>(order);
        Kit.Set(refresh, "playerGun", gun);
        Kit.Set(refresh, "unitPoolTr", unitPool.transform);
        Manager<AircraftUpgradeManager>(order);
        Kit.Set(Manager<AircraftEquipManager>(order), "playerAnimator", playerAnimator);
        Manager<CoreEquipManager>(order);
        Manager<CoreUpgradeManager>(order);
        Manager<UnitSkillManager>(order);
        Manager<UnitUnLockManager>(order);
        RentManager rent = Manager<RentManager>(order);
        Kit.Set(rent, "unitPoolTr", rentPool.transform);
        // A rented unit appears at the first of the four unit spawn points.
        Kit.Set(rent, "unitSpawnPoint", spawnPoints.transform.GetChild(0));
        UnitEquipManager equip = Manager<UnitEquipManager>(order);
        Kit.Set(equip, "unitPoolTr", unitPool.transform);
        Kit.Set(equip, "unitSpawnPointsTr", spawnPoints.transform);
        Kit.Set(Manager<ShopManager>(order), "shopUI", shopUI);
        Kit.Set(Manager<RestoreManager>(order), "shopUI", shopUI);
        Manager<GameManager>(order);
        Manager<AndroidEscapeManager>(order);
        // Spawner, booster color and background come after every manager in order.
        order.Add(spawner.gameObject);
        order.Add(boosterColor);
        order.Add(Background());

        // The player is added only for Kit.Fill and removed again before Kit.Activate, so
        // activation does not get it.
        order.Add(player);
        Kit.Fill(order.ToArray());
        order.Remove(player);
        Persistent.Activate(kept);
        Kit.Activate(order.ToArray());
        // Buttons are wired after activation; WireButtons looks every script up again through
        // Kit.Script.
        WireButtons(gameUI, shopUI);
    }

    // The buttons of the station, the shop and the stage's result panels.
    static void WireButtons(GameUIManager gameUI, ShopUI shopUI)
    {
        OptionManager option = Kit.Script<OptionManager>();
        GameManager game = Kit.Script<GameManager>();
        // Under makes a child named after the method with its own Button, so "click GameManager
        // OnClickStartButton" presses it.
        Buttons.Under(game.gameObject, game, "OnClickStartButton");
        Buttons.On(Kit.Field(gameUI, "pauseButton"), option, "OnClickOpenPausePopUpButton");
        Buttons.On(Kit.Field(gameUI, "goToLobyButtonInOption"), option, "OnClickGoToLobyButton");
        AdUIManager adUI = Kit.Script<AdUIManager>();
        // Fail passes 0 and success 1; when the method takes a bool, Buttons turns 1 into true and
        // anything else into false.
        Buttons.On(Kit.Field(adUI, "failAdButton"), game, "OnClickAdButton", 0);
        Buttons.On(Kit.Field(adUI, "successAdButton"), game, "OnClickAdButton", 1);
        GameObject fail = Kit.Field(gameUI, "failPanelAnimator"), success = Kit.Field(gameUI, "successPanelAnimator");
        // New appends the arg to the name, giving OnClickGoToStationButton0 under the fail panel
        // and ...1 under the success one; the arg picks which wire a click matches, and a hidden
        // panel refuses it.
        Buttons.New(fail, game, "OnClickGoToStationButton", 0);
        Buttons.Under(fail, game, "OnClickRetryButton");
        Buttons.New(success, game, "OnClickGoToStationButton", 1);
        Buttons.Under(success, game, "OnClickNextStageButton");
        TitleScene.WireEscape(Kit.Script<AndroidEscapeManager>());

        RentManager rent = Kit.Script<RentManager>();
        GameObject rentButton = Kit.Field(Kit.Script<RentUIManager>(), "rentButton");
        Buttons.On(rentButton, rent, "OnClickUnitRentPanelButton");
        // Created as children of the rent button, so they are hidden whenever it is.
        Buttons.Under(rentButton, rent, "OnClickUnitRentButton", "OnClickCloseUnitRentPanelButton");

        LobyUI loby = Kit.Script<LobyUI>();
        // The five bottom buttons pass their index 0 to 4 to ShowPanelInLoby.
        for (int i = 0; i < 5; i++) Buttons.On(Kit.Field(loby, "buttomButtons", i), loby, "ShowPanelInLoby", i);
        Buttons.Under(loby.gameObject, loby, "OpenRatingPanel");
        Buttons.Under(Kit.Field(loby, "ratingPopUpPanelAnimator"), loby, "CloseRatingPanel");

        // Held buttons: pressing and releasing call a pair.
        PassiveSkillManager passive = Kit.Script<PassiveSkillManager>();
        // Hold puts a press wire and a release wire on one object with the same arg; the method
        // named in the click decides which is called. Three passive buttons, eleven unit skill
        // buttons.
        for (int i = 0; i < 3; i++) Hold(Kit.Field(Kit.Script<PassiveSkillUIManager>(), "passiveButtonImages", i), passive, "OnClickPlayerUpgrade", "OffClickPlayerUpgradeButton", i);
        UnitSkillManager unitSkill = Kit.Script<UnitSkillManager>();
        for (int i = 0; i < 11; i++) Hold(Kit.Field(Kit.Script<UnitSkillUIManager>(), "unitButtonImages", i), unitSkill, "OnClickUnitUpgrade", "OffClickUnitUpgradeButton", i);
        SpManager sp = Kit.Script<SpManager>();
        SpUIManager spUI = Kit.Script<SpUIManager>();
        Hold(Kit.Field(spUI, "resetButtonImage"), sp, "OnClickOpenResetSpPopUpButton", "OffClickOpenResetSpPopUpButton");
        Buttons.On(Kit.Field(spUI, "resetSpButton"), sp, "OnClickResetSpButton");
        Buttons.On(Kit.Field(spUI, "noAdsResetSpButton"), sp, "OnClickResetSpButton");
        Buttons.Under(Kit.Field(spUI, "spResetPopUpAniamtor"), sp, "OnClickCloseResetSpPopUpButton");

        // Unit equip buttons lie under the unit's lock image, aircraft and core cards under their own.
        UnitEquipManager equip = Kit.Script<UnitEquipManager>();
        UnitEquipUIManager equipUI = Kit.Script<UnitEquipUIManager>();
        // Twelve equip buttons; while unit lock image i is active, the press of button i is
        // refused.
        for (int i = 0; i < 12; i++)
        {
            Hold(Kit.Field(equipUI, "unitEquipButtonImages", i), equip, "OnClickEquipButton", "OffClickEquipButton", i,
                Kit.Field(Kit.Script<UnitUnLockManager>(), "unitLockImages", i));
        }
        // The slot count comes from the manager's unitSlotList as it stands after activation.
        for (int i = 0; i < equip.unitSlotList.Length; i++) Buttons.On(Kit.Field(equipUI, "slotImages", i), equip, "OnClickSlotButton", i);
        Buttons.Under(Kit.Field(equipUI, "newUnitSlotPanel"), equip, "OnClickQuitNewUnitSlotPanel");

        AircraftEquipManager aircraft = Kit.Script<AircraftEquipManager>();
        AircraftEquipUIManager aircraftUI = Kit.Script<AircraftEquipUIManager>();
        for (int i = 0; i < PlayData.aircrafts.Length; i++)
        {
            GameObject card = Kit.Field(Kit.Script<AircraftUpgradeUIManager>(), "cards", i);
            // The card's own LockImage child, made in AircraftCards, covers it; pressing calls
            // OnClickCard, releasing OnClickOpenCard.
            Hold(card, aircraft, "OnClickCard", "OnClickOpenCard", i, card.transform.Find("LockImage").gameObject);
        }
        Buttons.Under(Kit.Field(aircraftUI, "cardPanelAnimator"), aircraft, "OnClickEquipButton", "OnClickQuitPanel");

        CoreEquipManager core = Kit.Script<CoreEquipManager>();
        CoreEquipUIManager coreUI = Kit.Script<CoreEquipUIManager>();
        for (int i = 0; i < PlayData.cores.Length; i++)
        {
            GameObject card = Kit.Field(Kit.Script<CoreUpgradeUIManager>(), "cards", i);
            // Core cards take a single press, covered by their own LockImage.
            Buttons.On(card, core, "OnClickCoreCard", i, card.transform.Find("LockImage").gameObject);
        }
        // Core slot i is covered by the aircraft UI's slot lock image i.
        for (int i = 0; i < core.coreSlotList.Length; i++) Buttons.On(Kit.Field(coreUI, "slotImages", i), core, "OnClickSlotButton", i, Kit.Field(aircraftUI, "slotLockImages", i));
        GameObject corePanel = Kit.Field(coreUI, "cardPanelAnimator");
        Buttons.Under(corePanel, core, "OnClickEquipButton", "OnClickQuitPanel");
        // The upgrade button shares the core panel but calls CoreUpgradeManager, not
        // CoreEquipManager.
        Buttons.Under(corePanel, Kit.Script<CoreUpgradeManager>(), "UpgradeCore");

        ShopManager shop = Kit.Script<ShopManager>();
        Buttons.Under(shopUI.gameObject, shop, "OnClickOpenAircraftGetChaPopUp", "OnClickOpenGoldAircraftGetChaPopUp", "OnClickBuyAdCrystalBox",
            "OnClickBuyNormalCrystalBox", "OnClickBuyRareCrystalBox", "OnClickBuyEpicCrystalBox", "OnClickBuyLegendCrystalBox",
            "OnClickBuyGodCrystalBox", "OnClickRestoreButton");
        // Indexed buttons named with their arg, such as OnClickOpenCoreGetchaPopUp3 and
        // OpenGoldBuyPopUp2.
        for (int i = 0; i < 4; i++) Buttons.New(shopUI.gameObject, shop, "OnClickOpenCoreGetchaPopUp", i);
        for (int i = 0; i < 3; i++) Buttons.New(shopUI.gameObject, shop, "OpenGoldBuyPopUp", i);
        // The sp buy panel is opened with 1 from the shop and with 0 from inside its own popup
        // (the last line below).
        Buttons.New(shopUI.gameObject, shop, "OnClickShowSpBuyPanelButton", 1);
        string[] packs = { "OnClickBuyNoAds", "OnClickBuySpaceshipPack", "OnClickBuyLegendUnitPack", "OnClickBuyLegendSpaceshipPack" };
        // Pack i in this list is wired to buyPackButtons i.
        for (int i = 0; i < packs.Length; i++) Buttons.On(Kit.Field(shopUI, "buyPackButtons", i), shop, packs[i]);
        // Each popup and result panel holds the buttons that close it or go on.
        string[][] panels =
        {
            new[] { "aircraftBuyPopUpAnimator", "OnClickBuyAircraftBox", "OnClickCloseAircraftGetChaPopUp" },
            new[] { "aircraftGetChaResultAnimator", "OnClickCloseAircraftGetChaResult" },
            new[] { "goldAircraftBuyPopUpAnimator", "OnClickBuyGoldAircraftBox", "OnClickCloseGoldAircraftGetChaPopUp" },
            new[] { "coreBuyPopUpAnimator", "OnClickBuyCoreBoxButton", "OnClickCloseCorePopUp" },
            new[] { "coreGetChaResultAnimator", "OnClickRetryGetChaPanel" },
            new[] { "goldBuyPopUpAnimator", "BuyGold", "CloseGoldBuyPopUp" },
            new[] { "noAdsAnimator", "OnClickNoAdsResultPanel" },
            new[] { "spaceshipPackAnimator", "OnClickAircraftX3ResultPanel" },
            new[] { "spaceshipResultAnimator", "OnClickRetryAircraftX3Package" },
            new[] { "legendUnitPackAnimator", "OnClickLegendUnitResultPanel" },
            new[] { "legendUnitResultAnimator", "OnClickRetryLegendUnitPackage" },
            new[] { "legendSpaceshipPackAnimator", "OnClickLegendAircraftResultPanel" },
            new[] { "legendSpaceshipResultAnimator", "OnClickRetryLegendAircraftPackage" },
            new[] { "spBuyPopUpAnimator", "OnClickBuySpButton" },
        };
        // The first entry names the ShopUI field holding the panel; the rest (p[1..], a new array)
        // are the methods of buttons made under it.
        foreach (string[] p in panels) Buttons.Under(Kit.Field(shopUI, p[0]), shop, p[1..]);
        Buttons.New(Kit.Field(shopUI, "spBuyPopUpAnimator"), shop, "OnClickShowSpBuyPanelButton", 0);
    }

    static void Hold(GameObject button, Component target, string press, string release, int? arg = null, GameObject cover = null)
    {
        Buttons.On(button, target, press, arg, cover);
        Buttons.On(button, target, release, arg, cover);
    }

    static Transform Marker(string name, float x, float y) => Kit.Obj(name, markers, x, y).transform;

    /// <summary>
    /// The object is named after its class, so typed commands can reach it either by object name or
    /// by component class.
    /// </summary>
    static T Ui<T>() where T : Component => Kit.Make<T>(typeof(T).Name);

    static T Manager<T>(List<GameObject> order) where T : Component
    {
        T c = Kit.Make<T>(typeof(T).Name);
        order.Add(c.gameObject);
        return c;
    }

    static Rigidbody2D Body(GameObject go, float gravity)
    {
        Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
        rb.gravityScale = gravity;
        return rb;
    }

    static CircleCollider2D Circle(GameObject go, float r, bool trigger)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = r;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Bullets start inactive and marked, with a gravity-0 body and a circle of radius 0.1; trigger
    /// chooses whether they pass through.
    /// </summary>
    static GameObject Bullet<T>(string name, GameObject pool, bool trigger, Transform top, Transform bottom) where T : UnitBullet
    {
        GameObject b = Kit.Obj(name, pool, false);
        GameHost.Mark(b);
        T bullet = b.AddComponent<T>();
        Kit.Set(bullet, "rb", Body(b, 0f));
        Circle(b, 0.1f, trigger);
        Kit.Set(bullet, "maxHeightTr", top);
        Kit.Set(bullet, "minHeightTr", bottom);
        return b;
    }

    /// <summary>
    /// An inactive, unmarked object with an Effect at its default 0.5 seconds.
    /// </summary>
    static GameObject Plain(GameObject pool)
    {
        GameObject b = Kit.Obj("PlainBullet", pool, false);
        b.AddComponent<Effect>();
        return b;
    }

    /// <summary>
    /// Children are named without "Pool": HitEffectPool holds HitEffect objects; with no parent the
    /// pool is a root.
    /// </summary>
    static GameObject Effects(string name, int count, float seconds, GameObject parent = null)
    {
        GameObject pool = parent == null ? Kit.Root(name) : Kit.Obj(name, parent);
        for (int i = 0; i < count; i++)
        {
            GameObject e = Kit.Obj(name.Replace("Pool", ""), pool, false);
            e.AddComponent<Effect>().seconds = seconds;
            GameHost.Mark(e);
        }
        return pool;
    }

    // Four sub-pools, by physical size S, M, L, XL.
    static GameObject SizedEffects(string name, int count, float seconds)
    {
        // Sub-pools are named per size, e.g. ExplosionS, and their effects carry the same name
        // since it has no "Pool" to drop.
        GameObject pool = Kit.Root(name);
        foreach (string size in Enum.GetNames(typeof(ObstacleScriptable.physicalSize))) Effects(name.Replace("Pool", "") + size, count, seconds, pool);
        return pool;
    }

    static GameObject Coins(Transform player)
    {
        GameObject pool = Kit.Root("CoinPool");
        // Kinds cycle by i % 5, so the ten coins are six NormalGold, two PremiumGold and two
        // Crystal.
        Type[] kinds = { typeof(NormalGold), typeof(NormalGold), typeof(PremiumGold), typeof(NormalGold), typeof(Crystal) };
        for (int i = 0; i < 10; i++)
        {
            Type k = kinds[i % kinds.Length];
            GameObject c = Kit.Obj(k.Name, pool, false);
            c.tag = "Coin";
            Component coin = c.AddComponent(k);
            Circle(c, 0.2f, true);
            Kit.Set(coin, "playerTr", player);
            Kit.Set(coin, "speed", 3f);
        }
        return pool;
    }

    static ObstacleScriptable Kind(string name, ObstacleScriptable.physicalSize size, float hp, float velocity, Transform line, Transform rigid)
    {
        // Each call makes a new asset; velocity is negative because obstacles move down.
        ObstacleScriptable os = Kit.Asset<ObstacleScriptable>(name);
        os.size = size;
        os.hp = hp;
        os.defaultVelocity = velocity;
        os.minHeightTr = line;
        os.rigidLineTr = rigid;
        return os;
    }

    static T Falling<T>(string name, GameObject parent, float x, float y, float speed, Transform top, Transform bottom) where T : Component
    {
        // Falling objects start inactive with the Meteor tag, a gravity-0 body and a solid circle
        // of radius 0.4.
        GameObject go = Kit.Obj(name, parent, x, y, false);
        go.tag = "Meteor";
        T c = go.AddComponent<T>();
        Kit.Set(c, "rb", Body(go, 0f));
        Circle(go, 0.4f, false);
        Kit.Set(c, "speed", speed);
        Kit.Set(c, "maxPointTr", top);
        Kit.Set(c, "minPointTr", bottom);
        return c;
    }

    // The boss and what its death animation shows; the clip is stood in for by events on "BossExplosionAnim".
    static BossObstacle Boss(Transform line, Transform rigid)
    {
        GameObject holder = Kit.Root("BossHolder");
        GameObject go = Kit.Obj("Boss", holder, 0f, 7f, false);
        go.tag = "Boss";
        BossObstacle boss = go.AddComponent<BossObstacle>();
        boss.os = Kind("BossObstacle", ObstacleScriptable.physicalSize.XL, 2f, -0.3f, line, rigid);
        Kit.Set(boss, "rb", Body(go, 0f));
        Kit.Set(boss, "coll", Circle(go, 1.2f, false));
        Kit.Set(boss, "virColl", Kit.Obj("VirtualCollider", go));
        Kit.Set(boss, "sr", go.AddComponent<SpriteRenderer>());
        Kit.Set(boss, "textMesh", Kit.Obj("HpText", go).AddComponent<TextMesh>());
        Animator anim = go.AddComponent<Animator>();
        Kit.Set(boss, "animator", anim);
        // t accumulates: tiny explosion and shake at 0.3, 0.6, 0.9 and 1.2 s, the huge one at 1.7
        // s, InActivate at 2.7 s.
        float t = 0f;
        for (int i = 0; i < 4; i++)
        {
            anim.AddEvent("BossExplosionAnim", t += 0.3f, "ShowTinyExplosion");
            anim.AddEvent("BossExplosionAnim", t, "DoTinyExplosionShake");
        }
        anim.AddEvent("BossExplosionAnim", t += 0.5f, "ShowHugeExplosion");
        anim.AddEvent("BossExplosionAnim", t, "DoHugeExplosionShake");
        anim.AddEvent("BossExplosionAnim", t + 1f, "InActivate");
        var points = new Transform[6];
        // x alternates -0.6 / 0.6 by i % 2; integer i / 2 gives y -0.6 for i 0–1, 0 for 2–3 and
        // 0.6 for 4–5; the points hang under the holder, not the boss.
        for (int i = 0; i < 6; i++) points[i] = Kit.Obj("TinyExplosionPoint" + i, holder, i % 2 == 0 ? -0.6f : 0.6f, 0.6f * (i / 2 - 1)).transform;
        Kit.Set(boss, "tinyExplosionPosTr", points);
        // Four 0.5-second tiny explosions and one 1.5-second huge one, all under the holder.
        Kit.Set(boss, "tinyExplosionPoolTr", Effects("TinyExplosionPool", 4, 0.5f, holder).transform);
        GameObject huge = Kit.Obj("HugeExplosion", holder, false);
        huge.AddComponent<Effect>().seconds = 1.5f;
        GameHost.Mark(huge);
        Kit.Set(boss, "hugeExplosionTr", huge.transform);
        return boss;
    }

    // Pool children in the order every unit array uses (UnitEquipManager, UnitSkillManager, ...).
    static void Units(GameObject pool, Transform hitEffects, Transform top, Transform bottom)
    {
        // Child order: NormalUnitGun, GatlingGun, RailGun, PusherGun, MineGun, LaserGun,
        // FrozenBeamGun, EMPGun, E_TrapGun, Bomber, an inactive BlackHole, SunGun.
        Unit<NormalUnitGun>("NormalUnitGun", pool, 10, p => Hitting<UnitNormalBullet>(p, hitEffects, top, bottom));
        // With 0 bullets the null factory is never called; the gatling shoots through a
        // GatlingShooter instead.
        GatlingGun gatling = Unit<GatlingGun>("GatlingGun", pool, 0, null);
        Kit.Set(gatling, "animator", gatling.gameObject.AddComponent<Animator>());
        // The shooter sits, inactive, inside the unit's BulletPool child at local y 0.4, with
        // twenty gatling bullets of its own in a nested BulletPool.
        GameObject shooterGo = Kit.Obj("GatlingShooter", gatling.transform.Find("BulletPool").gameObject, false);
        shooterGo.transform.localPosition = new Vector3(0f, 0.4f, 0f);
        GatlingShooter shooter = shooterGo.AddComponent<GatlingShooter>();
        Kit.Set(shooter, "animator", shooterGo.AddComponent<Animator>());
        Kit.Set(shooter, "shootGaugeTr", Kit.Obj("ShootGauge", shooterGo).transform);
        GameObject shots = Kit.Obj("BulletPool", shooterGo);
        for (int i = 0; i < 20; i++) Hitting<UnitGatlingBullet>(shots, hitEffects, top, bottom);
        Kit.Set(shooter, "bulletPoolTr", shots.transform);
        var barrels = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            barrels[i] = Kit.Obj("Barrel" + i, shooterGo).transform;
            // Three barrels at local x -0.15, 0 and 0.15, y 0.3.
            barrels[i].localPosition = new Vector3(-0.15f + 0.15f * i, 0.3f, 0f);
        }
        Kit.Set(shooter, "bulletSpawnTrs", barrels);
        RailGun rail = Unit<RailGun>("RailGun", pool, 6, p => Bullet<RailBullet>("RailBullet", p, false, top, bottom));
        Kit.Set(rail, "animator", rail.gameObject.AddComponent<Animator>());
        Unit<PusherGun>("PusherGun", pool, 6, p => Plain(p));
        Unit<MineGun>("MineGun", pool, 6, p => Plain(p));
        Unit<LaserGun>("LaserGun", pool, 2, p => Plain(p));
        Unit<FrozenBeamGun>("FrozenBeamGun", pool, 2, p => Plain(p));
        Unit<EMPGun>("EMPGun", pool, 2, p => Plain(p));
        Unit<E_TrapGun>("E_TrapGun", pool, 2, p => Plain(p));
        Unit<Bomber>("Bomber", pool, 6, p => Plain(p));
        GameHost.Mark(Kit.Obj("BlackHole", pool, false));
        Unit<SunGun>("SunGun", pool, 2, p => Plain(p));
    }

    static GameObject Hitting<T>(GameObject pool, Transform hitEffects, Transform top, Transform bottom) where T : UnitBullet
    {
        GameObject b = Bullet<T>(typeof(T).Name, pool, true, top, bottom);
        Kit.Set(b.GetComponent<T>(), "hitEffectPoolTr", hitEffects);
        return b;
    }

    // A unit: children ShootGauge, SpawnPoint, BulletPool (in that order).
    static T Unit<T>(string name, GameObject pool, int bullets, Func<GameObject, GameObject> bullet) where T : UnitWeapon
    {
        // Units start inactive and marked; the single spawn point sits at local (0, 0.4) and the
        // factory is called once per bullet.
        GameObject u = Kit.Obj(name, pool, false);
        GameHost.Mark(u);
        T w = u.AddComponent<T>();
        Kit.Set(w, "shootGaugeTr", Kit.Obj("ShootGauge", u).transform);
        Transform spawn = Kit.Obj("SpawnPoint", u).transform;
        spawn.localPosition = new Vector3(0f, 0.4f, 0f);
        Kit.Set(w, "bulletSpawnTrs", new[] { spawn });
        GameObject shots = Kit.Obj("BulletPool", u);
        for (int i = 0; i < bullets; i++) bullet(shots);
        Kit.Set(w, "bulletPoolTr", shots.transform);
        return w;
    }

    static GameObject AircraftCards()
    {
        // The equip UI lives on a child of the upgrade UI; all three arrays have one entry per
        // PlayData aircraft, indexed alike.
        AircraftUpgradeUIManager ui = Ui<AircraftUpgradeUIManager>();
        AircraftEquipUIManager equipUI = Kit.Make<AircraftEquipUIManager>("AircraftEquipUIManager", ui.gameObject);
        var cards = new GameObject[PlayData.aircrafts.Length];
        var animators = new Animator[PlayData.aircrafts.Length];
        var signs = new GameObject[PlayData.aircrafts.Length];
        for (int i = 0; i < PlayData.aircrafts.Length; i++)
        {
            cards[i] = Kit.Obj("AircraftCard" + i, ui.gameObject);
            animators[i] = cards[i].AddComponent<Animator>();
            Kit.Obj("CountText", cards[i]).AddComponent<Text>();
            Kit.Obj("Scrollbar", cards[i]).AddComponent<Image>();
            Kit.Obj("LvText", cards[i]).AddComponent<Text>();
            Kit.Piece("LockImage", cards[i]).AddComponent<Image>();
            // LockImage is a shown piece and EquipSign an inactive one, so a named show reports
            // each as shown or off.
            signs[i] = Kit.Piece("EquipSign", cards[i], false);
        }
        Kit.Set(ui, "cards", cards);
        Kit.Set(equipUI, "cardAnimators", animators);
        Kit.Set(equipUI, "equipSigns", signs);
        return ui.gameObject;
    }

    static GameObject CoreCards()
    {
        CoreUpgradeUIManager ui = Ui<CoreUpgradeUIManager>();
        var cards = new GameObject[PlayData.cores.Length];
        for (int i = 0; i < PlayData.cores.Length; i++)
        {
            cards[i] = Kit.Obj("CoreCard" + i, ui.gameObject);
            Kit.Obj("CountText", cards[i]).AddComponent<Text>();
            Kit.Obj("Scrollbar", cards[i]).AddComponent<Image>();
            Kit.Obj("Text", Kit.Obj("LevelImage", cards[i])).AddComponent<Text>();
            Kit.Piece("LockImage", cards[i]).AddComponent<Image>();
            // ArrowImage starts off and LockImage on; the level text sits one level deeper, under
            // LevelImage.
            Kit.Piece("ArrowImage", cards[i], false).AddComponent<Image>();
        }
        Kit.Set(ui, "cards", cards);
        return ui.gameObject;
    }

    // Five station panels, each on its own canvas, and the bottom buttons that switch them.
    static GameObject Loby()
    {
        LobyUI loby = Ui<LobyUI>();
        var canvases = new Canvas[5];
        var panels = new RectTransform[5];
        var images = new Image[5];
        var buttons = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            // Each panel is marked as anchored, so show prints its localPosition; the bottom
            // buttons sit directly under the loby object.
            GameObject canvas = Kit.Obj("Canvas" + i, loby.gameObject);
            canvases[i] = canvas.AddComponent<Canvas>();
            GameObject panel = Kit.Obj("Panel" + i, canvas);
            GameHost.Mark(panel, true);
            panels[i] = (RectTransform)panel.transform;
            GameObject button = Kit.Obj("BottomButton" + i, loby.gameObject);
            images[i] = button.AddComponent<Image>();
            buttons[i] = button.AddComponent<Button>();
        }
        Kit.Set(loby, "canvases", canvases);
        Kit.Set(loby, "mainPanelTrs", panels);
        Kit.Set(loby, "buttomButtonImages", images);
        Kit.Set(loby, "buttomButtons", buttons);
        return loby.gameObject;
    }

    static GameObject Background()
    {
        BgMaker maker = Kit.Make<BgMaker>("BgMaker");
        Kit.Set(maker, "minDecoShowTime", 3f);
        Kit.Set(maker, "maxDecoShowTime", 8f);
        var planets = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Two inactive planets at x -1.5 and 1.5 move at speed 1 from y 7 to -7; the maker's
            // deco times range from 3 to 8 seconds.
            float x = i == 0 ? -1.5f : 1.5f;
            planets[i] = Kit.Obj("Planet" + i, maker.gameObject, false);
            planets[i].AddComponent<SpriteRenderer>();
            GameHost.Mark(planets[i]);
            BgDecoMover mover = planets[i].AddComponent<BgDecoMover>();
            Kit.Set(mover, "speed", 1f);
            Kit.Set(mover, "startPosTr", Kit.Obj("PlanetStart" + i, maker.gameObject, x, 7f).transform);
            Kit.Set(mover, "finishPosTr", Kit.Obj("PlanetFinish" + i, maker.gameObject, x, -7f).transform);
        }
        Kit.Set(maker, "planetDecos", planets);
        return maker.gameObject;
    }
}
