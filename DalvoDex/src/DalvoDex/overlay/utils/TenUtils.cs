/*
 * Static helpers that hold the application start path, which initialize must set before
 * getStartupPath or getHtmlPath return it. They also convert between 32-bit values and digit
 * strings in bases from 2 upward, and parse color names or "#rrggbb" text into System.Drawing
 * colors. The hex path runs colorFromStr, NToInt, NToByte and getChar in turn.
 * RealiveUtils.commandAnalyze uses regExColor and colorFromStr from here. A dialog filter string
 * and a method that opens a fixed web address complete the class.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;

namespace DalvoDex.overlay.utils
{
    ///<summary>
    ///基本的にすべてstaticメソッドで構成されているTCLib内で使用するためだけの静的クラス
    ///</summary>

    public sealed class TenUtils
    {
        /// <summary>
        /// Not anchored, so IsMatch finds three to six hex characters after a '#' anywhere in the
        /// text.
        /// </summary>
        private const string regEx_colorPattern = "#(?<colorValue>[a-f_A-F_0-9]{3,6})";

        public static Regex regExColor = new Regex(regEx_colorPattern);
        /// <summary>
        /// The same ten names the color switches accept; checkColor searches this array.
        /// </summary>
        public static string[] colorArray = new string[]{"white", "red", "pink", "orange", "yellow",
                                        "green", "cyan", "blue", "purple", "black"};

        //----< 実行パス定数 >------------------------
        private static string execPath = null;
        //--------------------------------------------

        private const string amazonUrl = "http://www.amazon.co.jp/?_encoding=UTF8&camp=247&creative=1211&linkCode=ur2&tag=YOUR_ASSOCIATE_TAG";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private TenUtils()
        {}

        public static void initialize() {
            // Until this runs, execPath is null and getHtmlPath returns just "\page\".
            execPath = Application.StartupPath;//アプリケーション起動パス取得
        }

        /// <summary>
        /// 起動パスを取得します
        /// </summary>
        /// <returns>アプリケーションの起動パス</returns>
        public static string getStartupPath()
        {
            return TenUtils.execPath;
        }

        /// <summary>
        /// htmlパスを取得します
        /// </summary>
        /// <returns>起動パス/pageフォルダ/</returns>
        /// <example>
        /// ex:\TCTest\DalvoDex\page\ex.html
        /// </example>
        public static string getHtmlPath()
        {
            return execPath + @"\page\";
        }
        
        /// <summary>
        /// 数値をN進法の文字列に変換する
        /// </summary>
        /// <param name="a">変換する数値</param>
        ///         /// <param name="sp">N進法（０－９、ａ－ｆなら１６進法）</param>
        /// <returns>変換後の文字列</returns>
        public static string IntToN(int a, int sp)
        {
            // Negative values come back in their unsigned 32-bit form, so -1 in base 16 gives
            // "ffffffff". Both directions use the machine's byte order, so IntToN and NToInt
            // round-trip.
            return ByteToN(BitConverter.GetBytes(a), sp);
        }

        /// <summary>
        /// バイトコードをN進法の文字列に変換する
        /// </summary>
        /// <param name="b">バイトコード(32bitの４桁分）</param>
        ///         /// <param name="sp">N進法（０－９、ａ－ｆなら１６進法）</param>
        /// <example>
        /// byte[0] = 8;byte[1] = 0;byte[2] = 0;byte[3] = 0; ⇒ "8"の文字列へと変換
        /// </example>
        public static string ByteToN(byte[] b, int sp)
        {
            //----< variable >------------------------------------
            long a = BitConverter.ToUInt32(b, 0);
            // Digits come out least significant first and are prepended. For 26 in base 16, the
            // remainder 10 gives 'a' with 1 left, then 1 < 16 adds '1', making "1a"; zero gives
            // "0". sp must be at least 2, since with 1 the value never shrinks.
            long n = a;

            char[] c = getChar(sp);//数字取得
            
            string digits = string.Empty;
            long y;
            //----------------------------------------------------


            while (true)
            {
                if (n < sp)//最上位の桁
                {
                    digits = c[n].ToString() + digits;
                    break;
                }

                y = n % sp;//余りを引く
                n = n / sp;
                
                digits = c[y].ToString() + digits;
            }
            return digits;
        }

        /// <summary>
        /// 指定したN進法をint型に変換する
        /// 例: sp = 16 N =1A　=> 26
        /// </summary>
        /// <param name="s">変換前</param>
        /// <param name="sp">N進法</param>
        /// <returns>変換後</returns>
        public static int NToInt(string s, int sp) {
            // The 32 bits are read as a signed int, so "ffff0000" in base 16 yields -65536.
            return BitConverter.ToInt32(NToByte(s, sp), 0);
        }

        /// <summary>
        /// 変換文字列変換（ＡＡＢＢＣＣＤＤ）=> （byte[0] =＝DD、 byte[1]＝＝CC...）
        /// </summary>
        /// <param name="s">変更文字列</param>
        /// <param name="sp">N進法（０－９、ａ－ｆなら１６進法）</param>
        ///<example>
        /// byte[0] = 8;byte[1] = 0;byte[2] = 0;byte[3] = 0; ⇐ "00000008"の文字列を変換
        ///</example>
        public static byte[] NToByte(string s, int sp)
        {
            //----<０．変数宣言>------------------------
            s = s.ToLower();//Lowerで統一する

            // Only the first sp characters of the digit table count as valid digits.
            char[]  digitChars = getChar(sp); //０～ｆの文字列分に取得
               
            long y = 0;
            int w = s.Length;

            //----<１．数値変化>------------------------
            int z = 0;
            
            //後ろから文字を取得し、それにN進数の桁分かける
            for (int i = w - 1; i >= 0; i--)
            {
                z = w - i - 1;
                char c = s[i];
                int b = Array.IndexOf(digitChars, c);
                // A character outside that range, such as 'g' in base 16, throws; an empty string
                // yields 0.
                if (b < 0) throw new IndexOutOfRangeException();
                // For "1a" in base 16, 'a' adds 10 * 1 and then '1' adds 1 * 16, for a total of
                // 26.
                y += b * (long)Math.Pow(sp, z);
            }

            // Only the low 32 bits survive, so "1ffffffff" in base 16 becomes 0xffffffff.
            uint x = (uint)(y & 0xffffffff);
            
            return BitConverter.GetBytes(x);
        }

        /// <summary>
        /// チェックしたい色
        /// white,red,pink,orange,yellow,green,cyan,blue,purple,black
        /// </summary>
        /// <param name="stColor">checkしたい色</param>
        /// <returns>色が存在する時はtrue</returns>
        public static bool checkColor(string stColor)
        {
            // Exact, case-sensitive match; null gives false.
            bool check = false;

            foreach (string c in colorArray)
            {
                if (c.Equals(stColor))
                {
                    check = true;
                    break;
                }
            }

            return check;
        }

        /// <summary>
        /// Unlike RealiveUtils.getFontColor, black becomes RGB 7,7,7 rather than pure black, and
        /// '#' values are parsed. Unknown names give white, and a null argument reaches StartsWith
        /// and throws.
        /// </summary>
        public static Color getCommentColor(string commentColor) {
            Color res = Color.White;
            switch (commentColor)
            {
                case "white" :
                    res = Color.White;
                    break;
                case "red" :
                    res = Color.Red;
                    break;
                case "pink" :
                    res = Color.Pink;
                    break;
                case "orange" :
                    res = Color.Orange;
                    break;
                case "yellow" :
                    res = Color.Yellow;
                    break;
                case "green" :
                    res = Color.Green;
                    break;
                case "cyan" :
                    res = Color.Cyan;
                    break;
                case "blue" :
                    res = Color.Blue;
                    break;
                case "purple" :
                    res = Color.Purple;
                    break;
                case "black" :
                    res = Color.FromArgb(7,7,7);
                    break;
                default:
                    if(commentColor.StartsWith("#"))res = colorFromStr(commentColor);
                    break;
            }
            return res;
        }
        public static Color colorFromStr(string commentColor) {
            if (commentColor.StartsWith("#"))
            {
                // Prefixing "ff" supplies the alpha byte. "#ff0000" becomes "ffff0000", which
                // NToInt reads as -65536, and FromArgb unpacks that as alpha 255, red 255, green
                // 0, blue 0.
                string buf = @"ff" + commentColor.Substring(1);
                int value = NToInt(buf, 16);
                System.Drawing.Color color = System.Drawing.Color.FromArgb(value);
                return color;
            }
            else {
                throw new Exception("不正なコマンドです。");
            }
        }

        /// <summary>
        /// 数字（０から）を取得
        /// </summary>
        /// <param name="count">種類に欲しい数値</param>
        /// <example>
        /// count == 16 で０－ｆまで取得
        /// </example>
        /// <returns>０－ｆまでの文字数</returns>
        public static char[] getChar(int count)
        {
            char[] c = new char[count];

            int i = 0;
            for (; i < 10 && i < count; i++)
            {
                c[i] = (char)('0' + i);
            }
            if (count > 10)
            {
                for (int j = 0; j < count - 10; j++)
                {
                    c[j + 10] = (char)('a' + j);
                }
            }
            return c;
        }

        public static void goToAmazon() {
            // Process.Start hands the address to the shell, which opens it in the default handler.
            System.Diagnostics.Process.Start(amazonUrl);
        }

        /// <summary>
        /// Labels and patterns alternate, separated by '|', as file dialogs expect; five image
        /// types are listed.
        /// </summary>
        public static string graphImageFileFilter = "GIFファイル|*.gif|JPEGファイル|*.jpg|PNGファイル|*.png|ビットマップファイル|*.bmp|TIFFファイル|*.tiff";
    }
}
