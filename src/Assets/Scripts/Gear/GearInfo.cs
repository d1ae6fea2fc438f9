/*
 * Plain data holders for gear catalog entries: Icon pairs an id, sprite, texture id, amount and
 * Currency, and GearInfo groups Icon lists into male and female top, bottom, shoes and set
 * categories plus a gender list. The constructors only store what they receive, with no validation
 * or copying.
 */
using System.Collections;
namespace Com.Quavovel.Bowling.Gear
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    using Com.Quavovel.Bowling.GameUI;
    public class GearInfo
    { 
        public class Icon
        {
            public int iconId;
            public string textureid;
            public Sprite iconImg;
            public int amount;
            public Currency type;

            /// <summary>
            /// Argument order differs from field order: the sprite comes before textureid.
            /// </summary>
            public Icon(int id, Sprite Img, string textureid, int amount, Currency type)
            {
                this.iconId = id;
                this.iconImg = Img;
                this.amount = amount;
                this.textureid = textureid;
                this.type = type;
            }
        }


        public IList<Icon> maleTop;
        public IList<Icon> maleBottom;
        public IList<Icon> maleShoes;
        public IList<Icon> maleSet;
        public IList<Icon> gender;

        public IList<Icon> femaleTop;
        public IList<Icon> femaleBottom;
        public IList<Icon> femaleShoes;
        public IList<Icon> femaleSet;

        /// <summary>
        /// gender is the fifth argument, between the male and female lists; each list reference is
        /// kept as passed, so callers share it and null stays null.
        /// </summary>
        public GearInfo(IList<Icon> maleTop, IList<Icon> maleBottom, IList<Icon> maleShoes,IList<Icon> maleSet, IList<Icon> gender, IList<Icon> femaleTop, IList<Icon> femaleBottom, IList<Icon> femaleShoes, IList<Icon> femaleSet)
        {
            this.maleTop = maleTop;
            this.maleBottom = maleBottom;
            this.maleShoes = maleShoes;
            this.maleSet = maleSet;          
            this.femaleTop = femaleTop;
            this.femaleBottom = femaleBottom;
            this.femaleShoes = femaleShoes;
            this.femaleSet = femaleSet;
            this.gender = gender;
        }
    }
}
