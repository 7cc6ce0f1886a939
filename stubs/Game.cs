// Stand-in for the game that loads ALRIMEX, which is not rebuilt here: the title screen, the
// detective menu and the verdict, with only the members that src/ uses and plain bodies of the
// game's own part, so that each patch's effect can be seen.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain game-side types with fixed data: titleCtrlRoot.Scene records the scene type and plays the
/// list entry at that index, the guide and menu setups build fixed counts of icons and plates with
/// set sizes and positions, and judgmentCtrl.SetSprite reloads its sprite lists and picks sprites 0
/// and 1 for type 1, otherwise 2 and 3. The fade and key-wait routines end without yielding
/// anything, and sprite loading only gives the renderer a new Sprite named after the asset.
/// </summary>
public enum Language
{
    JAPAN,
    USA,
    FRANCE,
    GERMAN,
    KOREA,
    CHINA_S,
    CHINA_T
}

public class GlobalWork
{
    public Language language;
}

public static class GSStatic
{
    public static GlobalWork global_work_ = new GlobalWork();
}

public class AssetBundleSprite : MonoBehaviour
{
    public SpriteRenderer sprite_renderer_ = new SpriteRenderer();
    public bool active { get; set; }

    public void load(string in_path, string in_name, bool in_cache)
    {
        sprite_renderer_.sprite = new Sprite { name = in_name };
    }

    public void spriteNo(int in_no)
    {
    }
}

public class fadeCtrl : MonoBehaviour
{
    public static fadeCtrl instance { get; } = new fadeCtrl();

    public IEnumerator play(float in_time, bool in_fade_in)
    {
        yield break;
    }
}

public class sceneCtrl : MonoBehaviour
{
    public virtual void Play()
    {
    }
}

public class cautionCtrl : sceneCtrl
{
    public GameObject body = new GameObject();
    public IEnumerator enumerator_state_;
    private AssetBundleSprite caution_ = new AssetBundleSprite();

    public override void Play()
    {
        body.SetActive(true);
    }

    public void End()
    {
        enumerator_state_ = null;
    }
}

public class titleCtrlRoot : MonoBehaviour
{
    public enum SceneType
    {
        caution_scene,
        menu_msl_scene
    }

    public static titleCtrlRoot instance { get; private set; }

    // Item i plays SceneType i.
    private List<sceneCtrl> scene_list_ = new List<sceneCtrl> { new cautionCtrl(), new sceneCtrl() };

    public SceneType? started_scene { get; private set; }

    public titleCtrlRoot()
    {
        instance = this;
    }

    public void Scene(SceneType in_scene_type)
    {
        started_scene = in_scene_type;
        scene_list_[(int)in_scene_type].Play();
    }

    public IEnumerator keyWait(float in_time)
    {
        yield break;
    }
}

public class startCtrl : MonoBehaviour
{
    private Text push_text_ = new Text();

    public void keyIconSet()
    {
        push_text_.text = "Press " + "Enter";
    }
}

public class keyGuideBase : MonoBehaviour
{
    public class GuideTouch
    {
        public Vector2 offset { get; private set; }
        public Vector2 size { get; private set; }

        public void SetColliderOffset(Vector2 in_offset)
        {
            offset = in_offset;
        }

        public void SetColliderSize(Vector2 in_size)
        {
            size = in_size;
        }
    }

    public class GuideIcon
    {
        public GuideTouch touch_ = new GuideTouch();
        public AssetBundleSprite sprite_ = new AssetBundleSprite();
        public Text text_ = new Text();
    }

    protected List<GuideIcon> guide_list_ = new List<GuideIcon>();
}

public class guideCtrl : keyGuideBase
{
    public enum GuideType
    {
        guide_title_0,
        guide_title_hide
    }
}

public class optionKeyGuide : guideCtrl
{
    public void guideIconSet(bool in_guide, GuideType in_type)
    {
        guide_list_ = new List<GuideIcon>();
        for (int i = 0; i < 3; i++)
        {
            var icon = new GuideIcon();
            icon.touch_.SetColliderOffset(new Vector2(0f, 0f));
            icon.touch_.SetColliderSize(new Vector2(200f, 40f));
            icon.sprite_.transform.localPosition = new Vector3(300f + 200f * i, -500f, 0f);
            icon.sprite_.active = in_guide;
            icon.text_.text = in_type + " " + i;
            icon.text_.transform.localPosition = new Vector3(100f, 0f, 0f);
            icon.text_.rectTransform.sizeDelta = new Vector2(200f, 30f);
            guide_list_.Add(icon);
        }
    }
}

public class tanteiMenu : MonoBehaviour
{
    public class SelectPlate
    {
        public Text text_ = new Text();
    }

    private List<SelectPlate> select_list_ = new List<SelectPlate>();

    public void init()
    {
        select_list_.Clear();
        for (int i = 0; i < 4; i++)
        {
            var plate = new SelectPlate();
            plate.text_.fontSize = 42;
            select_list_.Add(plate);
        }
    }
}

public class judgmentCtrl : MonoBehaviour
{
    public AssetBundleSprite sprite_L = new AssetBundleSprite();
    public AssetBundleSprite sprite_R = new AssetBundleSprite();
    private AssetBundleSprite sprite_flash_ = new AssetBundleSprite();
    private List<Sprite> sprite_data_ = new List<Sprite>();
    private List<AssetBundleSprite> sprite_list_ = new List<AssetBundleSprite>();

    // The letters of every language's verdict: 21 sprites at most, 13 shown at once at most.
    public void load()
    {
        sprite_data_.Clear();
        for (int i = 0; i < 21; i++)
        {
            sprite_data_.Add(new Sprite { name = i.ToString() });
        }
        sprite_list_.Clear();
        for (int i = 0; i < 13; i++)
        {
            sprite_list_.Add(new AssetBundleSprite());
        }
    }

    public void SetSprite(int in_type)
    {
        load();
        sprite_L.sprite_renderer_.sprite = sprite_data_[(in_type != 1) ? 2 : 0];
        sprite_R.sprite_renderer_.sprite = sprite_data_[(in_type != 1) ? 3 : 1];
        sprite_L.active = true;
        sprite_R.active = true;
        sprite_flash_.active = true;
    }
}
