// The start: does Unity's part. It builds the scene in code, clicks the buttons typed on standard input, runs frames and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static GameObject scene;
    static readonly List<(string command, Button button, Action click)> buttons = new List<(string, Button, Action)>();

    public static void Main()
    {
        Build();
        Console.Write(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Console.Write(Do(line.Trim()));
        }
    }

    // A new game with an empty save: the scene of the last one is destroyed.
    public static void Build()
    {
        if (scene != null)
        {
            UnityEngine.Object.Destroy(scene);
            Time.Run(1);
        }
        PlayerPrefs.DeleteAll();
        buttons.Clear();
        scene = new GameObject("Canvas");
        scene.SetActive(false);
        var root = scene.transform;
        var levels = scene.AddComponent<LevelsConfig>();
        scene.AddComponent<RiseProgressControler>();
        var commit = scene.AddComponent<Commit>();
        var manager = scene.AddComponent<SceneManager>();
        manager.URAnchor = Add("URAnchor", root).transform;
        manager.URAnchor.localPosition = new Vector3(3.6f, 6.4f, 0);
        var skins = new[] { "balloon", "skin1", "skin2", "skin3", "skin4" }.Select(NewSprite).ToArray();

        var title = Panel<TitleScene>("Title", root);
        var start = Add("Start", title.transform, "气球冲冲冲");
        Button("endless", start.transform, "开始游戏", title.EndLessModeBtnClick);
        var over = Add("Over", title.transform);
        over.SetActive(false);
        title.GameTitle = Add("GameTitle", over.transform, "游戏结束").GetComponent<Text>();
        Button("again", over.transform, "再来一次", title.ChangeToGame);
        title.Objs = new[] { start, over };
        title.TitleMenu = Add("TitleMenu", title.transform);
        var menu = title.TitleMenu.transform;
        Button("level", menu, "关卡模式", title.LevelModeBtnClick);
        Button("crazy", menu, "疯狂模式", title.CrazyModeBtnClick);
        Button("challenge", menu, "挑战模式", title.ChallengeModeBtnClick);
        Button("skins", menu, "皮肤商店", title.OpenSkinShop);
        Button("explanation", menu, "新功能介绍", title.OpenExplanation);
        Button("goldshop", menu, "金币商店", title.OpenGoldShop);
        Button("gift", menu, "礼包", title.OpenGift);
        Button("share", menu, "分享", title.ShareGame);
        title.TitleScrollRect = Add("TitleScrollRect", title.transform);
        title.ShopBtn = Add("ShopBtn", title.transform);
        title.ShareBtn = Add("ShareBtn", title.transform);
        title.BgmSprite = new[] { NewSprite("music_on"), NewSprite("music_off") };
        Click("music", Add("BgmBtn", title.transform, null, title.BgmSprite[0]), title.BgmSwitch);
        title.WatchAdBtn = Button("titlead", title.transform, "看广告领金币", title.WatchAdBtnClick);
        title.WatchAdText = Add("WatchAdText", title.transform, "").GetComponent<Text>();
        title.LeftTimeText = Add("LeftTimeText", title.transform, "").GetComponent<Text>();
        Add("Balloon", title.transform, null, skins[0]).AddComponent<UIBalloonSkinTitleItem>().Skins = skins;

        var game = Panel<GameScene>("Game", root);
        var ctrl = Add("Stages", game.transform).AddComponent<GameCtrl>();
        Add("Balloon", game.transform, null, skins[0]).AddComponent<Balloon>();
        Button("tap", game.transform, "点击开始", ctrl.StartGame);
        var particles = Add("Particles", game.transform);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<ParticleSystemControler>();
        game.ChallengePassLevelPanel = Add("ChallengePassLevelPanel", game.transform, "挑战成功");
        Button("challenge", game.ChallengePassLevelPanel.transform, "下一关", title.ChallengeModeBtnClick);
        game.ChallengePassAllLevelPanel = Add("ChallengePassAllLevelPanel", game.transform, "恭喜通过全部挑战");

        var shop = Panel<SkinShopScene>("SkinShop", root);
        shop.CG = shop.gameObject.AddComponent<CanvasGroup>();
        for (int i = 1; i < skins.Length; i++)
        {
            int id = i;
            var item = Click("skin " + i, Add("skin " + i, shop.transform, null, skins[i]), () => shop.CheckBtn(id)).AddComponent<UIBalloonSkin>();
            item.ID = i;
            item.Lock = Add("Lock", item.transform, null, NewSprite("lock"));
        }
        shop.BtnObj = Button("buy", shop.transform, null, shop.Select);
        shop.BtnText = Add("BtnText", shop.BtnObj.transform, "").GetComponent<Text>();
        shop.PriceObj = Add("PriceObj", shop.BtnObj.transform, "60");
        Button("close", shop.transform, "关闭", shop.Close);
        shop.WatchAdBtn = Button("shopad", shop.transform, "看广告", shop.WatchAdBtnClick);
        shop.WatchAdText = Add("WatchAdText", shop.transform, "").GetComponent<Text>();
        shop.LeftTimeText = Add("LeftTimeText", shop.transform, "").GetComponent<Text>();

        var explanation = Panel<SceneCtrl>("Explanation", root);
        Add("Text", explanation.transform, "新功能：挑战模式");
        var goldShop = Panel<SceneCtrl>("GoldShop", root);
        Add("Text", goldShop.transform, "金币商店");
        var gift = Panel<SceneCtrl>("Gift", root);
        Add("Text", gift.transform, "礼包");

        var selectLevel = Panel<SelectLevelScene>("SelectLevelPanel", root);
        var selectCrazy = Panel<SelectCrazyScene>("SelectCrazyPanel", root);
        selectLevel.LockImage = selectCrazy.LockImage = NewSprite("lock");
        selectLevel.UnLockImage = selectCrazy.UnLockImage = NewSprite("unlock");
        selectLevel.Items = new LevelItemClick[levels.Levels.Length];
        selectCrazy.Items = new CrazyItemClick[levels.Levels.Length];
        for (int i = 1; i <= levels.Levels.Length; i++)
        {
            var level = Item("level " + i, selectLevel.transform).AddComponent<LevelItemClick>();
            level.LevelItemIndex = i;
            level.LevelItemNameText = level.transform.GetChild(0).GetComponent<Text>();
            selectLevel.Items[i - 1] = level;
            Click("level " + i, level.gameObject, level.OnLevelItemClick);
            var crazy = Item("crazy " + i, selectCrazy.transform).AddComponent<CrazyItemClick>();
            crazy.LevelItemIndex = i;
            crazy.LevelItemNameText = crazy.transform.GetChild(0).GetComponent<Text>();
            selectCrazy.Items[i - 1] = crazy;
            Click("crazy " + i, crazy.gameObject, crazy.OnLevelItemClick);
        }

        manager.Scenes = new SceneCtrl[] { title, game, shop, explanation, goldShop, gift, selectLevel, selectCrazy };
        commit.Panel = Add("CommitPanel", root, "喜欢这个游戏就给个好评吧");
        commit.Panel.SetActive(false);

        var prefabs = Add("Prefabs", root);
        prefabs.SetActive(false);
        ctrl.Stages = Enumerable.Range(0, 37).Select(i => NewStage(i, prefabs.transform)).ToArray();

        scene.SetActive(true);
        Time.Run(1);
    }

    // A button's name clicks it while it shows and can be pressed; "wait S" runs S seconds of frames.
    public static string Do(string command)
    {
        if (command.StartsWith("wait "))
        {
            Time.Run((int)(float.Parse(command.Substring(5)) * 60));
        }
        else
        {
            var button = buttons.Find(b => b.command == command && b.button.gameObject.activeInHierarchy && b.button.interactable);
            if (button.click == null)
            {
                Console.WriteLine("no button to press: " + command);
            }
            else
            {
                button.click();
            }
            Time.Run(1);
        }
        return Screen();
    }

    // The gold and the record, then each active object that shows a text or a sprite; "==" opens a panel.
    public static string Screen()
    {
        var screen = new StringBuilder($"gold {GameManager.Gold}  record {GameManager.ScoreRecord}\n");
        Print(scene.transform, screen);
        return screen.ToString();
    }

    static void Print(Transform transform, StringBuilder screen)
    {
        var go = transform.gameObject;
        if (!go.activeInHierarchy)
        {
            return;
        }
        if (go.GetComponent<SceneCtrl>() != null)
        {
            screen.AppendLine("== " + go.name);
        }
        var text = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text;
        var sprite = go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
        if (!string.IsNullOrEmpty(text) || sprite != null)
        {
            screen.AppendLine(go.name + ": " + (sprite == null ? text : ("<" + sprite.name + "> " + text).TrimEnd()));
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), screen);
        }
    }

    static Sprite NewSprite(string name) => new Sprite { name = name };

    static GameObject Add(string name, Transform parent, string text = null, Sprite sprite = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        if (text != null)
        {
            go.AddComponent<Text>().text = text;
        }
        if (sprite != null)
        {
            go.AddComponent<Image>().sprite = sprite;
        }
        return go;
    }

    static T Panel<T>(string name, Transform parent) where T : SceneCtrl, new()
    {
        var go = Add(name, parent);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static GameObject Click(string command, GameObject go, Action click)
    {
        buttons.Add((command, go.AddComponent<Button>(), click));
        return go;
    }

    static GameObject Button(string command, Transform parent, string label, Action click) => Click(command, Add(command, parent, label), click);

    // A select panel's item: its lock image, and its number as child 0.
    static GameObject Item(string name, Transform parent)
    {
        var go = Add(name, parent, null, NewSprite("lock"));
        Add("Name", go.transform, "");
        return go;
    }

    // A stage prefab, as it would be in the project's assets.
    static GameObject NewStage(int id, Transform parent)
    {
        var go = Add("Stage" + id, parent);
        var stage = go.AddComponent<Stage>();
        stage.Height = 20;
        stage.BG = Add("BG", go.transform).AddComponent<SpriteRenderer>();
        stage.BG.sprite = NewSprite("stage" + id);
        stage.EnemyGroup = Add("EnemyGroup", go.transform);
        stage.EnemyGroup.SetActive(id != 0);
        stage.StageNum = Add("StageNum", go.transform).AddComponent<TextMesh>();
        return go;
    }
}
