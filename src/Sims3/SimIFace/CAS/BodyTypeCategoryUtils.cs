/*
 * Sorts BodyTypes values into CAS categories, with one switch per category. Each predicate returns
 * true only for the values it lists and false for all others, including enum values added later.
 * The categories overlap: each body-hair value is also hair, so more than one predicate can be
 * true for the same value. The clothing, makeup and accessory lists share no values with one
 * another or with the hair lists.
 */
namespace Sims3.SimIFace.CAS
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
	public class BodyTypeCategoryUtils
	{
        /// <summary>
        /// Covers only the eight body-hair regions. Hair, Beard and Eyebrows return false here.
        /// </summary>
        public static bool IsTypeBodyHair(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.BodyHairUpperChest:
                case BodyTypes.BodyHairStomach:
                case BodyTypes.BodyHairLowerBack:
                case BodyTypes.BodyHairUpperBack:
                case BodyTypes.BodyHairFullBack:
                case BodyTypes.BodyHairForearms:
                case BodyTypes.BodyHairCalves:
                case BodyTypes.BodyHairFeet:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Contains every value from IsTypeBodyHair plus Hair, Beard and Eyebrows. A new body-hair
        /// value must be added to both switches to keep that true.
        /// </summary>
        public static bool IsTypeHair(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.Hair:
                case BodyTypes.Beard:
                case BodyTypes.Eyebrows:
                case BodyTypes.BodyHairUpperChest:
                case BodyTypes.BodyHairStomach:
                case BodyTypes.BodyHairLowerBack:
                case BodyTypes.BodyHairUpperBack:
                case BodyTypes.BodyHairFullBack:
                case BodyTypes.BodyHairForearms:
                case BodyTypes.BodyHairCalves:
                case BodyTypes.BodyHairFeet:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Covers more than worn jewelry: Socks, Gloves, Dental, BirthMark and the two pet items
        /// count, as does the generic Accessories value.
        /// </summary>
        public static bool IsTypeAccessory(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.Accessories:
                case BodyTypes.Necklace:
                case BodyTypes.NoseRing:
                case BodyTypes.Earrings:
                case BodyTypes.Glasses:
                case BodyTypes.Bracelet:
                case BodyTypes.Ring:
                case BodyTypes.WeddingRing:
                case BodyTypes.Gloves:
                case BodyTypes.Socks:
                case BodyTypes.LeftEarring:
                case BodyTypes.RightEarring:
                case BodyTypes.Armband:
                case BodyTypes.Dental:
                case BodyTypes.LeftGarter:
                case BodyTypes.RightGarter:
                case BodyTypes.BirthMark:
                case BodyTypes.PetBlanket:
                case BodyTypes.PetBreastCollar:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// FirstFace is counted as makeup along with the five cosmetic layers.
        /// </summary>
        public static bool IsTypeMakeup(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.FirstFace:
                case BodyTypes.EyeShadow:
                case BodyTypes.EyeLiner:
                case BodyTypes.Blush:
                case BodyTypes.CostumeMakeup:
                case BodyTypes.Mascara:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only the three outfit slots count. Worn items such as Gloves or Socks return false here
        /// and true from IsTypeAccessory.
        /// </summary>
        public static bool IsTypeClothing(BodyTypes type)
        {
            switch (type)
            {
                case BodyTypes.FullBody:
                case BodyTypes.UpperBody:
                case BodyTypes.LowerBody:
                    return true;
            }

            return false;
        }
	}
}
