// Stand-in for NGUI's widgets (UIWidget, UISprite, UITexture, UILabel): the members the game calls.
// A widget is a rectangle of width x height UI pixels drawn at its transform with a depth and a color;
// a UILabel's width/height follow its text (fontSize * 0.6 per character, fontSize per line).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    /// <summary>Smallest size NGUI lets a widget have.</summary>
    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }

    public virtual int width
    {
        get { return mWidth; }
        set { mWidth = Math.Max(value, minWidth); }
    }

    public virtual int height
    {
        get { return mHeight; }
        set { mHeight = Math.Max(value, minHeight); }
    }

    /// <summary>Draw order within the panel: higher depths are drawn on top.</summary>
    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }
}

/// <summary>A widget that draws one sprite of an atlas.</summary>
public class UISprite : UIWidget
{
}

/// <summary>A widget that draws (a part of) a texture.</summary>
public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    /// <summary>The part of the texture drawn, in UV coordinates (0..1).</summary>
    public Rect uvRect
    {
        get { return mRect; }
        set { mRect = value; }
    }
}

/// <summary>A text widget. Its size follows the text as NGUI's overflow methods define.</summary>
public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        /// <summary>width and height follow the text (lines are not wrapped).</summary>
        ResizeFreely,
        /// <summary>width is kept, lines wrap at it and height follows.</summary>
        ResizeHeight,
    }

    /// <summary>Width of one character, relative to the font size.</summary>
    public const float CharWidthFactor = 0.6f;

    [SerializeField] string mText = string.Empty;
    [SerializeField] int mFontSize = 16;
    [SerializeField] Overflow mOverflow = Overflow.ResizeFreely;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = Math.Max(1, value);
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    public override int width
    {
        get { return mWidth; }
        set
        {
            base.width = value;
            ProcessText();   // ResizeFreely puts the text's own width back; ResizeHeight re-wraps at it
        }
    }

    public override int height
    {
        get { return mHeight; }
        set
        {
            base.height = value;
            ProcessText();
        }
    }

    /// <summary>Brings the printed text and the label's size up to date.</summary>
    public void UpdateNGUIText()
    {
        ProcessText();
    }

    protected virtual void Awake()
    {
        ProcessText();
    }

    float charWidth { get { return mFontSize * CharWidthFactor; } }

    void ProcessText()
    {
        if (mOverflow == Overflow.ResizeFreely)
        {
            string[] lines = mText.Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            mWidth = Math.Max(minWidth, (int)Math.Ceiling(longest * charWidth));
            mHeight = Math.Max(minHeight, lines.Length * mFontSize);
        }
        else if (mOverflow == Overflow.ResizeHeight)
        {
            int perLine = Math.Max(1, (int)Math.Floor(mWidth / charWidth));
            mHeight = Math.Max(minHeight, Wrap(mText, perLine).Count * mFontSize);
        }
    }

    static List<string> Wrap(string text, int perLine)
    {
        var lines = new List<string>();
        foreach (string paragraph in text.Split('\n'))
        {
            var line = new StringBuilder();
            foreach (string word0 in paragraph.Split(' '))
            {
                string word = word0;
                while (word.Length > perLine)
                {
                    if (line.Length > 0) { lines.Add(line.ToString()); line.Length = 0; }
                    lines.Add(word.Substring(0, perLine));
                    word = word.Substring(perLine);
                }
                if (line.Length == 0) line.Append(word);
                else if (line.Length + 1 + word.Length <= perLine) line.Append(' ').Append(word);
                else { lines.Add(line.ToString()); line.Length = 0; line.Append(word); }
            }
            lines.Add(line.ToString());
        }
        return lines;
    }
}
