// Stand-in for the game's dying-message minigame, which is not rebuilt here: only the members that
// src/ uses, with plain bodies and a few made-up rows standing for the game's own pieces and points.
using System.Collections.Generic;
using UnityEngine;

public class DyingMessageMiniGame : MonoBehaviour
{
    private List<KeyValuePair<GameObject, AssetBundleSprite>> sprite_list_ = new List<KeyValuePair<GameObject, AssetBundleSprite>>();
    private Vector2[] touch_range_USA_ = new Vector2[DyingMessageUtil.GamePoints.Length];

    public Vector2[] touch_range_USA => touch_range_USA_;

    public void _loadAssetBundle(Language in_language)
    {
        for (int i = 0; i < 12; i++)
        {
            _AddAssetBundle("/GS1/minigame/DieMessage/", "eff03" + i.ToString("x"));
        }
    }

    private void _AddAssetBundle(string path, string name)
    {
        var sprite = new AssetBundleSprite();
        sprite.load(path, name, false);
        sprite_list_.Add(new KeyValuePair<GameObject, AssetBundleSprite>(new GameObject { name = path + name }, sprite));
    }

    public void _setSpritePosition()
    {
        for (int i = 0; i < sprite_list_.Count; i++)
        {
            sprite_list_[i].Key.transform.localPosition = new Vector3(-550f + 100f * i, 0f, -10f);
        }
    }
}

public class DyingMessageUtil
{
    public class tagLINE_LIST
    {
        public int pt1;
        public int pt2;
    }

    // A touch rectangle (x, y, w, h) on the board and the line point (px, py) inside it.
    public class tagMG_CHECK_LINEPOINT
    {
        public int x, y, w, h, px, py;

        public tagMG_CHECK_LINEPOINT(int x, int y, int w, int h, int px, int py)
        {
            this.x = x;
            this.y = y;
            this.w = w;
            this.h = h;
            this.px = px;
            this.py = py;
        }
    }

    public static readonly tagMG_CHECK_LINEPOINT[] GamePoints =
    {
        new tagMG_CHECK_LINEPOINT(30, 50, 16, 16, 38, 58),
        new tagMG_CHECK_LINEPOINT(60, 50, 16, 16, 68, 58),
        new tagMG_CHECK_LINEPOINT(90, 50, 16, 16, 98, 58),
        new tagMG_CHECK_LINEPOINT(30, 100, 16, 16, 38, 108),
        new tagMG_CHECK_LINEPOINT(60, 100, 16, 16, 68, 108),
        new tagMG_CHECK_LINEPOINT(90, 100, 16, 16, 98, 108)
    };

    private List<tagLINE_LIST> line_list_ = new List<tagLINE_LIST>();
    private DyingMessageMiniGame dyingmessage;

    public DyingMessageUtil(DyingMessageMiniGame in_dyingmessage)
    {
        dyingmessage = in_dyingmessage;
    }

    public tagMG_CHECK_LINEPOINT[] mg_chk_die_ => GamePoints;

    // The game's own answer for its own board: a line from point 0 to point 1.
    public bool checkDieMessage_us()
    {
        return line_list_.Count == 1 && line_list_[0].pt1 == 0 && line_list_[0].pt2 == 1;
    }

    public void CreatePoint()
    {
        tagMG_CHECK_LINEPOINT[] points = mg_chk_die_;
        for (int i = 0; i < points.Length; i++)
        {
            dyingmessage.touch_range_USA[i] = new Vector2(points[i].px, points[i].py);
        }
    }
}
