/*
 * Turns raw values into localized display text taken from the Strings table. A byte count becomes
 * a size with a unit, and a launcher content type, together with its sub-type or flags, becomes a
 * label. The methods are static and share no state. An unrecognized type or sub-type falls back to
 * a generic label or to an empty string.
 */
using System;
using System.Windows.Forms;

using Sims3.SimIFace.CAS;

namespace Sims3Launcher.Localization
{
    /// <summary>
    /// A collection of utility operations dealing with localized strings.
    /// </summary>
    internal sealed class LocaleUtils
    {
        #region Constants

        /// <summary>
        /// Binary multiples: a megabyte here is 1,048,576 bytes and a gigabyte 1,073,741,824 bytes.
        /// </summary>
        private const long kOneKilobyte = 1024;
        private const long kOneMegabyte = kOneKilobyte * kOneKilobyte;
        private const long kOneGigabyte = kOneKilobyte * kOneMegabyte;

        #endregion

        #region Methods

        /// <summary>
        /// Get the size string (file size representation) for the given size in bytes. 
        /// </summary>
        public static string GenerateSizeString(long size)
        {
            // Units are tested largest first, so each size is shown in the biggest unit it
            // reaches; for example, 1,048,576 bytes reads as megabytes, not kilobytes.
            if (size >= kOneGigabyte)
            {
                // The float division keeps the fraction, and "F" formats it in fixed point with
                // the current culture's default decimal count and separator. For example,
                // 3,221,225,472 bytes gives 3.0, shown as "3.00" in en-US.
                float gigabytes = (float)size / (float)kOneGigabyte;
                return gigabytes.ToString("F") + " " + Strings.kFileSizeUnit_Gigabyte;
            }
            else if (size >= kOneMegabyte)
            {
                // For example, 1,572,864 bytes divides to 1.5, which becomes "1.50" plus the
                // megabyte unit under en-US formatting.
                float megabytes = (float)size / (float)kOneMegabyte;
                return megabytes.ToString("F") + " " + Strings.kFileSizeUnit_Megabyte;
            }
            else
            {
                // Integer division truncates rather than rounds: 1,536 bytes gives 1 and 1,048,575
                // bytes gives 1023.
                long kilobytes = size / kOneKilobyte;
                // This check also clamps negative sizes: -2048 divides to -2, and the value shown
                // becomes 0.
                if (kilobytes < 1)
                {
                    // Anything below 1KB displays as 0KB.
                    kilobytes = 0;
                }
                return kilobytes.ToString() + " " + Strings.kFileSizeUnit_Kilobyte;
            }
        }

        /// <summary>
        /// Get the correct string reference for a sub-type based on a given content type.
        /// </summary>
        public static string GetContentSubTypeString(S3L_ContentType ct, uint subType)
        {
            // Content types other than CAS parts and objects have no sub-type label, so they
            // return this empty string.
            string result = string.Empty;
            switch (ct)
            {
                case S3L_ContentType.S3L_CCT_CASPart:
                {
                    // The cast accepts any uint. Values with no case below land in the default
                    // branch.
                    BodyTypes bt = (BodyTypes)subType;
                    switch (bt)
                    {
                        case BodyTypes.Beard:
                        {
                            result = Strings.kBodyType_Beard;
                            break;
                        }
                        case BodyTypes.Blush:
                        {
                            result = Strings.kBodyType_Blush;
                            break;
                        }
                        case BodyTypes.Bracelet:
                        {
                            result = Strings.kBodyType_Bracelet;
                            break;
                        }
                        case BodyTypes.CostumeMakeup:
                        {
                            result = Strings.kBodyType_CostumeMakeup;
                            break;
                        }
                        case BodyTypes.Earrings:
                        {
                            result = Strings.kBodyType_Earrings;
                            break;
                        }
                        case BodyTypes.Eyebrows:
                        {
                            result = Strings.kBodyType_Eyebrows;
                            break;
                        }
                        case BodyTypes.EyeColor:
                        {
                            result = Strings.kBodyType_Eyecolor;
                            break;
                        }
                        case BodyTypes.EyeLiner:
                        {
                            result = Strings.kBodyType_Eyeliner;
                            break;
                        }
                        case BodyTypes.EyeShadow:
                        {
                            result = Strings.kBodyType_EyeShadow;
                            break;
                        }
                        // Full-body parts share the full-outfit label that GetContentTypeString
                        // also uses for the Outfit content type.
                        case BodyTypes.FullBody:
                        {
                            result = Strings.kBodyType_FullOutfit;
                            break;
                        }
                        case BodyTypes.Glasses:
                        {
                            result = Strings.kBodyType_Glasses;
                            break;
                        }
                        case BodyTypes.Gloves:
                        {
                            result = Strings.kBodyType_Gloves;
                            break;
                        }
                        case BodyTypes.Hair:
                        {
                            result = Strings.kBodyType_Hair;
                            break;
                        }
                        // The FirstFace body type is labelled with the lipstick string.
                        case BodyTypes.FirstFace:
                        {
                            result = Strings.kBodyType_Lipstick;
                            break;
                        }
                        case BodyTypes.LowerBody:
                        {
                            result = Strings.kBodyType_Bottom;
                            break;
                        }
                        case BodyTypes.Mascara:
                        {
                            result = Strings.kBodyType_Mascara;
                            break;
                        }
                        // These three body types share a single label.
                        case BodyTypes.Moles:
                        case BodyTypes.Freckles:
                        case BodyTypes.AgeWeathering:
                        {
                            result = Strings.kBodyType_Freckles;
                            break;
                        }
                        case BodyTypes.Necklace:
                        {
                            result = Strings.kBodyType_Necklace;
                            break;
                        }
                        case BodyTypes.NoseRing:
                        {
                            result = Strings.kBodyType_NoseRing;
                            break;
                        }
                        case BodyTypes.Ring:
                        {
                            result = Strings.kBodyType_Ring;
                            break;
                        }
                        case BodyTypes.Scalp:
                        {
                            result = Strings.kBodyType_Scalp;
                            break;
                        }
                        case BodyTypes.Shoes:
                        {
                            result = Strings.kBodyType_Shoes;
                            break;
                        }
                        case BodyTypes.Socks:
                        {
                            result = Strings.kBodyType_Socks;
                            break;
                        }
                        case BodyTypes.UpperBody:
                        {
                            result = Strings.kBodyType_Top;
                            break;
                        }
                        case BodyTypes.WeddingRing:
                        {
                            result = Strings.kBodyType_WeddingRing;
                            break;
                        }
                        // None and any unlisted body type get the generic CAS part label instead
                        // of an empty string.
                        case BodyTypes.None:
                        default:
                        {
                            result = Strings.kContentType_CASPart;
                            break;
                        }
                    }
                    break;
                }
                case S3L_ContentType.S3L_CCT_Object:
                {
                    try
                    {
                        // The sub-type bits are read as eObjectSubType flags rather than matched
                        // against single enum values.
                        Sims3.eObjectSubType objectSubType = (Sims3.eObjectSubType)subType;
                        // The test needs every bit of the build flag to be set. Build is checked
                        // before Buy, so a value carrying both flags is labelled build mode.
                        if ((objectSubType & Sims3.eObjectSubType.kObjectType_BuildType) == Sims3.eObjectSubType.kObjectType_BuildType)
                        {
                            result = Strings.kObjectType_BuildMode;
                        }
                        else if ((objectSubType & Sims3.eObjectSubType.kObjectType_BuyType) == Sims3.eObjectSubType.kObjectType_BuyType)
                        {
                            result = Strings.kObjectType_BuyMode;
                        }
                        else
                        {
                            result = Strings.kContentType_Object;
                        }
                    }
                    catch (Exception)
                    {
                        // A failure while classifying still produces the generic object label, so
                        // object content always gets a non-empty label here.
                        result = Strings.kContentType_Object;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Get the correct string reference for a given content type.
        /// </summary>
        public static string GetContentTypeString(S3L_ContentType ct, uint agsFlags)
        {
            // Every case below assigns a label, and unknown types get an empty string, so the
            // initial null is always replaced.
            string result = null;
            switch (ct)
            {
                case S3L_ContentType.S3L_CCT_CASPart:
                {
                    result = Strings.kContentType_CASPart;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Household:
                {
                    result = Strings.kContentType_Household;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Lot:
                {
                    result = Strings.kContentType_Lot;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Object:
                {
                    result = Strings.kContentType_Object;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Pattern:
                {
                    result = Strings.kContentType_Pattern;
                    break;
                }
                case S3L_ContentType.S3L_CCT_HairColor:
                {
                    result = Strings.kContentType_HairColorInfo;
                    break;
                }
                case S3L_ContentType.S3L_CCT_ObjectColor:
                {
                    result = Strings.kContentType_ObjectColorInfo;
                    break;
                }
                case S3L_ContentType.S3L_CCT_CASColor:
                {
                    result = Strings.kContentType_CASColorInfo;
                    break;
                }
                case S3L_ContentType.S3L_CCT_PetHairColor:
                {
                    result = Strings.kContentType_PetHairColorInfo;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Sim:
                {
                    // The flags argument is read only for Sim content. Utility.IsHumanAGSFlag on
                    // it chooses between the Sim and Pet labels.
                    result = Utility.IsHumanAGSFlag(agsFlags) ? Strings.kContentType_Sim : Strings.kContentType_Pet;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Preset:
                {
                    result = Strings.kContentType_Preset;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Video:
                {
                    result = Strings.kContentType_Video;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Screenshot:
                {
                    result = Strings.kContentType_Screenshot;
                    break;
                }
                case S3L_ContentType.S3L_CCT_World:
                {
                    result = Strings.kContentType_World;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Skin:
                {
                    result = Strings.kContentType_Skin;
                    break;
                }
                case S3L_ContentType.S3L_CCT_Outfit:
                {
                    // Outfit content reuses the full-outfit body type label.
                    result = Strings.kBodyType_FullOutfit;
                    break;
                }
                case S3L_ContentType.S3L_CCT_CoatSet:
                {
                    result = Strings.kContentType_CoatSet;
                    break;
                }
                default:
                {
                    result = string.Empty;
                    break;
                }
            }
            return result;
        }

        #endregion
    }
}
