/*
 * Defines numeric constants as enums with no behavior: 32-bit resource type identifiers, product
 * ordinals with matching product bits, object sub-type bits, and the character-creation sets for
 * ages, genders, species, body parts, sort layers, pick regions, facial blends and foods. Every
 * type carries ComVisible(false), which keeps it out of COM type exposure. Several enums line up
 * by number: product ordinal n matches flag bit n - 1, and the four part masks in
 * CASUniformComponents set the bits whose positions are BodyTypes values. Many values are
 * implicit, so inserting or reordering members renumbers everything after them.
 */
using System;
using System.Runtime.InteropServices;

namespace Sims3
{
    /// <summary>
    /// Each member has its own explicit 32-bit value, so members can be moved without changing any
    /// value. The values follow no sequence and must be copied exactly as written. A new member
    /// given no value becomes the previous member's value plus one; after kStoreSuperBundleInfo
    /// that would be 0x66819137.
    /// </summary>
    [ComVisible(false)]
	public enum ResourceTypes : uint
	{
		// Text
		kAssemblyManifestID				= 0x08646069,
		kSignedAssemblyID				= 0x073FAA07,
		kPackageManifestResourceID		= 0x73E93EEB,
		kXMLResourceID					= 0x0333406C,
		kTextResourceID					= 0xDC37E964,
		kIniResourceID					= 0x1F886EAD,
		kDataClassResourceID			= 0x02D6E819,

		kTextureResourceID				= 0x00B2D882,
		kObjectResourceID				= 0x02DC343F,
		kCatalogObjectResourceID		= 0x139F7591,
		kModularObjectResourceId		= 0xCF9A4ACE,
		kModelResourceID				= 0x01661233,
		kGeometryResourceID				= 0x015A1849,
		kMaterialDefResourceID			= 0x01D0E75D,
		kMaterialSetResourceID			= 0x019ED337,
		kPhysicsResourceID				= 0xD5988020,
		kRigResourceID					= 0x8EAF13DE,
		kRigResourceFallbackID			= 0x0C244B35,
		kBoneDeltaPoseResourceID		= 0x0355E0A6,

        //Actors
        kSimOutfitResourceID            = 0x025ED6F4,
        kSimBinOutfitResourceID         = 0x04F51033,
        kCASPartResourceID              = 0x02CCE279,
        kCASPartDataResourceID          = 0x034AEECB,
        kCASMaterialResourceID          = 0x00EB3982,
        kCASColorInfoResourceID         = 0x063261F0,
        kColorInfoResourceID            = 0x06302271,
        kObjectColorInfoResourceID      = 0x06326213,
        kHairColorInfoResourceID        = 0x063261DA,
        kMakeupColorInfoResourceID      = 0x3A65AF29,
        kSkinToneResourceID             = 0x0354796A,
        kSkinTonePresetResourceID       = 0x72683C15,
        kBodyBlendResourceID            = 0x062C8204,
        kBlendUnitResourceID            = 0xB52F5055,
        kBlendGeometryResourceID        = 0x067CAA11,
        kCompoundBlendResourceID        = 0x051DF2DD,
        kFurBlendResourceID             = 0x93D84841,
        kHairToneResourceID             = 0x03555BA8,
        kLightingDataResourceID         = 0x03B4C61D,
        kCoatSetResourceID              = 0xDEA2951C,
        kComplatePresetResourceID       = 0x044AE110,
        kPatternResourceID              = 0xD4D9FBE5,
        kSpeciesDefinitionResourceID    = 0x095576E0,
        kTextureCompositorResourceID    = 0x033A1435,
        kTextureFabricResourceID        = 0x0341ACC9,
        kCompositorCacheEntryID         = 0x03D843C2,
        kCompositorCacheMRUID           = 0x04D82D90,
        kUserPresetListResourceID       = 0x0591B1AF,

		// Video
		kAviVideoResourceID				= 0x0B2CB440,
		kVideoResourceID				= 0xB1CC1AF6,
		// Effects
		kEffectsObjectResourceID		= 0x2DA18F83,
		kLightSetResourceBinID			= 0x50002128,
		kLightSetResourceXmlID			= 0x50182640,
		kLevelResourceBinID				= 0x58969018,
		kLevelResourceXmlID				= 0x585EE310,
		
		// Gameplay
        kObjectSlotResourceID           = 0xD3044521,
		kPrototypeResourceID			= 0x02D6E559,
        kSimExportResourceID            = 0x04F88964,
        kInventoryExportResourceID      = 0x0C1DD59B,
        kInventoryResourceID            = 0xB4DD716B,
        kDreamsAndPromisesTreeResourceID = 0x0604ABDA,
        kProductIDResourceID            = 0x15677305,
        kResourceLookupTableResourceID  = 0x0C37A5B5,
        kSims3BundleResourceID          = 0x082D0369,
        kThumbnailValidationResourceID  = 0x32C83095,
        kThumbnailExpirationResourceID  = 0x16B17A6C,

        kWorldExportResourceID          = 0x06BC1F92,
        kLotExportResourceID            = 0x436FEE4C,

        kHouseholdExportResourceID      = 0x0B3A415E,
        kWorldMetadataResourceID        = 0x296A6258,
        kWorldMetadataNameResourceID    = 0xD9BD0909,
        kWorldMetadataHashResourceID    = 0x35A33E29,
        kWorldMetadataImageResourceID   = 0x0668F635,
        /// <summary>
        /// The image, image path, lot count and details IDs all fall between 0x0668F628 and
        /// 0x0668F639, but they are not listed in numeric order.
        /// </summary>
        kWorldMetadataImagePathResourceID       = 0x0668F639,
        kWorldMetadataNumLotsResourceID         = 0x0668F630,
        kWorldMetadataDetailsResourceID = 0x0668F628,
        kWorldMetadataNameHashResourceID = 0x022B756C,
        kWorldPackageIdResourceID		= 0xF609FD60,

        /// <summary>
        /// This name differs from kWorldMetadataResourceID only in the case of one letter, yet the
        /// two have different values, so pick the member with care.
        /// </summary>
        kWorldMetaDataResourceID		= 0x06CE4804,

        kWorldTexturesResourceID        = 0x087C4287,                
        
        kCTProductObjectResourceId		= 0x319E4F1D,		

        kDBCacheIndex                   = 0x7672F0C5,

        kNameGuidMapResourceID          = 0xF3A38370,

        kTriggerMapResourceID           = 0x92F77FD2,

        kRecordType_WorldFileNotPackaged = 0x0477BD6A,

        kChecksumResourceID = 0x82B43584,

        kSignatureResourceID = 0x94C5D14A,

        kCTProductExportResourceID              = 0x05F8F5D9,

        kRecordType_DownloadedResourceList = 0x07046B39,

        kDynamicChallengeResourceId = 0x0C4FB4F1,
        kPassportChallengeResourceId = 0x0C4FB4F9,

        kKeyNameMapResourceID = 0x0166038C,

        kSSLCertificateResourceID = 0x08C88F06,

        // Animation
        kClipResourceID                 = 0x6B20C4F3,
        kTuningOverrideResourceID       = 0x1A3201CD,
        kExpressionBlendResourceID      = 0x0A037DDA,


		// Misc
		kVisualProxyResourceID			= 0x736884F1,				
		kStateMachineResourceID			= 0x02D5DF13,
		kAnimatedTextureResourceID		= 0x63A33EA7,
        kStringTableID                  = 0x220557DA,
        kTrueTypeFontResourceID         = 0x062E9EE0,
        kUILayoutResourceID             = 0x025C95B6,
        /// <summary>
        /// These four share the upper word 0x2F7D and differ only in the low word, which steps by 2
        /// from 0x0002 to 0x0008.
        /// </summary>
        kUIImageJPEGResourceID          = 0x2F7D0002,
        kUIImagePNGResourceID           = 0x2F7D0004,
        kUIImageTGAResourceID           = 0x2F7D0006,
        kUITextureUVMap                 = 0x2F7D0008,

        kInGameAdTextureResourceID      = 0x8FFB80F6,

        // Interactions Tuning
        kInteractionTuningResourceID    = 0x03B33DDF,

        kUIImageCustomThumbnailResourceID       = 0x2E75C764,
        kUrlImageResourceID             = 0xDC0FB990,
        kTrackMaskResourceID            = 0x033260E3,

        kSpeedTreeDataResourceID        = 0x021D7E8C,
        kSpeedTreeResourceID            = 0x00B552EA,

        kFootprintResourceID            = 0xD382BF57,

        //ExpressionBlends
        kFacialBlendResourceID          = 0x0358B08A,

        kSkinControllerResourceID       = 0x00AE6C67,

        kStoreBuffResourceID            = 0xDD3223A7,
        kStoreSkillsResourceID          = 0xA8D58BE5,
        /// <summary>
        /// Traits, SetObjects, the butterfly and beetle entries, Spawners, Ingredients, Recipes and
        /// Plants count up from 0xE5105060 to 0xE5105068. No member has 0xE5105065, and the
        /// glow-bug and DnP entries among them have unrelated values.
        /// </summary>
        kStoreTraitsResourceID          = 0xE5105060,
        KStoreDnPPrimtiveXMLResourceID  = 0xBC7CE2BF,
        kStoreSetObjectsResourceID      = 0xE5105061,
        kStoreInsectsButterfliesResourceID= 0xE5105062,
        kStoreInsectsBeetlesResourceID  = 0xE5105063,
        kStoreInsectsGlowBugResourceID  = 0x0C7F0ACF,
        kStoreInsectsSpawnersResourceID = 0xE5105064,
        kStoreIngredientsResourceID     = 0xE5105066,
        kStoreRecipesResourceID         = 0xE5105067,
        kStorePlantsResourceID          = 0xE5105068,

        kStoreTextBlob                  = 0x4CB763D9,
        kStoreSuperBundleInfo           = 0x66819136

	}

    /// <summary>
    /// THIS ENUM MUST MATCH THE ORDER SPECIFIED IN ATTRIBUTES.CPP (not including kProductID_Invalid)
    /// </summary>
    /// <remarks>Note this is a 1 based enum, value 0 is invalid.</remarks>
    [ComVisible(false)]
    public enum ProductID_CS : uint
    {
        /// <summary>
        /// This member is explicitly zero and each later member is one more than the one before, so
        /// kProductID_BaseGame is 1, kProductID_EP01 is 2 and kProductID_EP11 is 21.
        /// </summary>
        kProductID_Invalid = 0,

        kProductID_BaseGame,
        kProductID_EP01,
        kProductID_SP01,
        kProductID_EP02,
        kProductID_SP02,
        kProductID_EP03,
        kProductID_SP03,
        kProductID_EP04,
        kProductID_SP04,
        kProductID_EP05,
        kProductID_SP05,
        kProductID_EP06,
        kProductID_SP06,
        kProductID_SP07,
        kProductID_EP07,
        kProductID_EP08,
        kProductID_SP08,
        kProductID_EP09,
        kProductID_EP10,
        kProductID_SP09,
        kProductID_EP11,
        /// <summary>
        /// kNumProductID is 22, the count of members before it including the invalid zero, so the
        /// real products run from 1 to kNumProductID - 1. New products must go before it to keep
        /// this count right.
        /// </summary>
        kNumProductID
    }

    /// <summary>
    /// Each bit sits at its product's ProductID_CS value minus one, with the members in the same
    /// order; kProductID_EP01 is 2 and kProductFlag_EP01 is 1u &lt;&lt; 1. There is no [Flags]
    /// attribute, so Enum.ToString prints any unnamed combination as a number.
    /// </summary>
    [ComVisible(false)]
    public enum ProductFlag_CS : uint
    {
        kProductFlag_Basegame   = 1u << 0,
        kProductFlag_EP01       = 1u << 1,
        kProductFlag_SP01       = 1u << 2,
        kProductFlag_EP02       = 1u << 3,
        kProductFlag_SP02       = 1u << 4,
        kProductFlag_EP03       = 1u << 5,
        kProductFlag_SP03       = 1u << 6,
        kProductFlag_EP04       = 1u << 7,
        kProductFlag_SP04       = 1u << 8,
        kProductFlag_EP05       = 1u << 9,
        kProductFlag_SP05       = 1u << 10,
        kProductFlag_EP06       = 1u << 11,
        kProductFlag_SP06       = 1u << 12,
        kProductFlag_SP07       = 1u << 13,
        kProductFlag_EP07       = 1u << 14,
        kProductFlag_EP08       = 1u << 15,
        kProductFlag_SP08       = 1u << 16,
        kProductFlag_EP09       = 1u << 17,
        kProductFlag_EP10       = 1u << 18,
        kProductFlag_SP09       = 1u << 19,
        kProductFlag_EP11       = 1u << 20,

        /// <summary>
        /// 0x00093554 sets bits 2, 4, 6, 8, 10, 12, 13, 16 and 19, which are exactly the nine SP
        /// flags above. The mask is a literal, so a new SP flag has to be added to it by hand.
        /// </summary>
        kProductFlag_All_SPs    = 0x00093554
    };

    /// <summary>
    /// Bits 0 to 11 and 14 to 27 hold sub-types, and bits 28 and 29 hold the build and buy types,
    /// so one value can carry a sub-type and a type together. Bits 12, 13, 30 and 31 have no
    /// member.
    /// </summary>
    [ComVisible(false)]
    [Flags]
    public enum eObjectSubType : uint
    {
        kObjectSubType_Appliances = (1u << 0),
        kObjectSubType_Electronics = (1u << 1),
        kObjectSubType_Entertainment = (1u << 2),
        kObjectSubType_Lighting = (1u << 3),
        kObjectSubType_Plumbing = (1u << 4),
        kObjectSubType_Decor = (1u << 5),
        kObjectSubType_Children = (1u << 6),
        kObjectSubType_Storage = (1u << 7),
        kObjectSubType_Comfort = (1u << 8),
        kObjectSubType_Surfaces = (1u << 9),
        kObjectSubType_Vehicles = (1u << 10),
        kObjectSubType_Pets = (1u << 11),
        // Buildbuy complex subtypes
        kObjectSubType_ModularArch = (1u << 14),
        kObjectSubType_Rock = (1u << 15),
        kObjectSubType_Door = (1u << 16),
        kObjectSubType_Window = (1u << 17),
        kObjectSubType_Gate = (1u << 18),
        kObjectSubType_Column = (1u << 19),
        kObjectSubType_Arch = (1u << 20),
        kObjectSubType_Flower = (1u << 21),
        kObjectSubType_Shrub = (1u << 22),
        kObjectSubType_Tree = (1u << 23),
        kObjectSubType_Rug = (1u << 24),
        kObjectSubType_Chimney = (1u << 25),
        kObjectSubType_Fireplace = (1u << 26),

        kObjectSubType_RabbitHole = (1u << 27),


        //Build Buy Types
        kObjectType_BuildType = (1u << 28),
        kObjectType_BuyType = (1u << 29)
    }
}

namespace Sims3.SimIFace.CAS
{
    /// <summary>
    /// Enumeration of alma maters available on the school screen
    /// </summary>
    [ComVisible(false)]
    public enum AlmaMater : uint
    {
        /// <summary>
        /// The values are implicit, from None at 0 to Sports at 6.
        /// </summary>
        None,
        Community,
        Prep,
        Military,
        Art,
        Hippy,
        Sports,
    }


    /// <summary>
    /// Enumeration of body types used for parts.
    /// </summary>
    [ComVisible(false)]
    public enum BodyTypes : uint
    {
        /// <summary>
        /// The values are implicit. Each member is one more than the previous, except where a
        /// member is set equal to another; the next member then continues from that shared value.
        /// </summary>
        None,
        Hair,
        Scalp,
        Face,
        FullBody,
        UpperBody,
        LowerBody,
        Shoes,


        /// <summary>
        /// FirstAccessories and Accessories are both 8, and Necklace continues at 9. Inserting any
        /// member above this point renumbers everything below, including the values that
        /// CASUniformComponents uses as bit positions.
        /// </summary>
        FirstAccessories,
        Accessories = FirstAccessories,

        Necklace,
        NoseRing,
        Earrings,
        Glasses,
        Bracelet,
        Ring,
        WeddingRing,
        Beard,

        //FaceLayered
        FirstFace,

        /// <summary>
        /// Lipstick shares 17 with FirstFace, so EyeShadow is 18.
        /// </summary>
        Lipstick = FirstFace,
        EyeShadow,
        EyeLiner,
        Blush,
        CostumeMakeup,
        Eyebrows,
        EyeColor,
        Gloves,
        Socks,
        Mascara,
        Moles,
        Freckles,
        AgeWeathering,
        LeftEarring,
        RightEarring,
        Armband,
        Tattoo,
        TattooTemplate,
        Dental,
        LeftGarter,
        RightGarter,
        BirthMark,

        /// <summary>
        /// The eight body-hair members run from 39 to 46, and CASUniformComponents.BodyHair sets
        /// exactly bits 39 to 46.
        /// </summary>
        BodyHairUpperChest,
        BodyHairStomach,			
        BodyHairLowerBack,
        BodyHairUpperBack,
        BodyHairFullBack,
        BodyHairForearms,
        BodyHairCalves,		
        BodyHairFeet,

        PetBody,
        PetTail,
        PetEars,		
        PetMane,
        PetCollar,
        /// <summary>
        /// PetBridle is an alias of PetCollar at 51, so PetSaddle is 52 rather than 53.
        /// </summary>
        PetBridle = PetCollar,
        PetSaddle,
        

        // Pets: Horse
        PeltLayer,
        BasePeltLayer,
        PetHooves,	// Legacy
        PetHorn,	// Legacy

        PetBlanket,
        PetBreastCollar,
        PetBeard,	// Legacy

        /// <summary>
        /// Last is 60, one past PetBeard at 59, and equals
        /// CASUniformComponents.FirstNonPartComponent; new members belong above it.
        /// </summary>
        Last,
    }

    /// <summary>
    /// The type has no [Flags] attribute, yet each member is a single bit: Thin is 1, Average 2 and
    /// Fat 4, and All ORs them to 7. Listing the members from largest to smallest does not change
    /// their values, because each one is explicit.
    /// </summary>
    [ComVisible(false)]
    public enum BodyshapeType : int
    {
        Fat = 4,
        Average = 2,
        Thin = 1,
        All = Thin | Average | Fat,
    }

    /// <summary>
    /// Each age, gender, handedness, species-age and vehicle has its own bit in a 64-bit set, so
    /// any mix of them can be tested with a single AND against a mask.
    /// </summary>
    [ComVisible(false)]
    [Flags]
    public enum CASAGSAvailabilityFlags : ulong
    {
        // Human Age Flags
        None = 0x0000000000000000,
        HumanBaby = 0x0000000000000001,
        HumanToddler = 0x0000000000000002,
        HumanChild = 0x0000000000000004,
        HumanTeen = 0x0000000000000008,
        HumanYoungAdult = 0x0000000000000010,
        HumanAdult = 0x0000000000000020,
        HumanElder = 0x0000000000000040,
        /// <summary>
        /// 0x7F covers bits 0 to 6, the seven human ages above.
        /// </summary>
        HumanAgeMask = 0x000000000000007F,

        // Gender Flags
        Male = 0x0000000000000080,
        Female = 0x0000000000000100,
        GenderMask = 0x0000000000000180,

        // Handedness Flags
        LeftHanded = 0x0000000000000200,
        RightHanded = 0x0000000000000400,
        HandednessMask = 0x0000000000000600,

        // Age Flags for Species
        // Horses
        HorseChild = 0x0000000000001000,
        HorseAdult = 0x0000000000002000,
        HorseElder = 0x0000000000004000,
        // Cats
        CatChild = 0x0000000000008000,
        CatAdult = 0x0000000000010000,
        CatElder = 0x0000000000020000,
        // Dogs
        DogChild = 0x0000000000040000,
        DogAdult = 0x0000000000080000,
        DogElder = 0x0000000000100000,
        // Little Dogs
        LittleDogChild = 0x0000000000200000,
        LittleDogAdult = 0x0000000000400000,
        LittleDogElder = 0x0000000000800000,
        // Callers
        Deer = 0x0000000001000000,
        Raccoon = 0x0000000002000000,
        LargeBird = 0x0000000004000000,

        SimWalkingDog = 0x0000000008000000,
        SimWalkingLittleDog = 0x0000000010000000,
        SimLeadingHorse = 0x0000000020000000,

        // Boats
        Paddleboat          = 0x0000000040000000,
        WaterScooter        = 0x0000000080000000,
        Speedboat           = 0x0000000100000000,
        Rowboat             = 0x0000000200000000,
        HouseboatSmall      = 0x0000000400000000, 
        HouseboatMedium     = 0x0000000800000000,
        HouseboatLarge      = 0x0000001000000000,
        Shark               = 0x0000002000000000,
        Sailboat            = 0x0000004000000000,
        WindsurfBoardChild  = 0x0000008000000000,
        WindsurfBoatAdult   = 0x0000010000000000,
        Houseboat6x20                       = 0x0000020000000000,
        Houseboat6x20Curved                 = 0x0000040000000000,
        /// <summary>
        /// Houseboat8x18Curved is bit 43. Bits 44 to 63 have no member but are still set in All.
        /// </summary>
        Houseboat8x18Curved                 = 0x0000080000000000,


        // Complex Value Flags
        AllHorsesMask = HorseChild | HorseAdult | HorseElder,
        AllCatsMask = CatChild | CatAdult | CatElder,
        AllDogsMask = DogChild | DogAdult | DogElder,
        AllLittleDogsMask = LittleDogChild | LittleDogAdult | LittleDogElder,
        /// <summary>
        /// Because LargeBird is included here, this mask together with AllWildAnimalsMask covers
        /// every species-age bit and all three caller bits, but none of the Sim-walking or boat
        /// bits.
        /// </summary>
        AllDomesticAnimalsMask = AllHorsesMask | AllCatsMask | AllDogsMask | AllLittleDogsMask | LargeBird,
        AllWildAnimalsMask = Raccoon | Deer,

        AllAnimalsMask = AllDomesticAnimalsMask | AllWildAnimalsMask,

        /// <summary>
        /// Shark, Houseboat6x20, Houseboat6x20Curved and Houseboat8x18Curved are not in this mask.
        /// A value holding only one of them therefore gives zero when ANDed with AllBoatsMask.
        /// </summary>
        AllBoatsMask = Paddleboat | WaterScooter | Speedboat | Rowboat | HouseboatSmall | HouseboatMedium | HouseboatLarge | Sailboat | WindsurfBoardChild | WindsurfBoatAdult,

        /// <summary>
        /// This mask holds only the three sized houseboats; the 6x20 and 8x18 variants are outside
        /// it.
        /// </summary>
        AllHouseboatsMask = HouseboatSmall | HouseboatMedium | HouseboatLarge,

        // Everything
        All = ulong.MaxValue
    }

    /// <summary>
    /// Here species is a small number inside SpeciesMask, not one bit per species, so test it with
    /// (flags &amp; SpeciesMask) == Cat. Cat is 0x300, the OR of Human (0x100) and Horse (0x200),
    /// so HasFlag(Human) is also true for a cat.
    /// </summary>
    [ComVisible(false)]
    [Flags]
    public enum CASAgeGenderFlags : uint
    {
        None = 0x00000000,

        // Human Age Flags
        Baby = 0x00000001,
        Toddler = 0x00000002,
        Child = 0x00000004,
        Teen = 0x00000008,
        YoungAdult = 0x00000010,
        Adult = 0x00000020,
        Elder = 0x00000040,
        AgeMask = 0x0000007F,

        // Gender Flags
        Male = 0x00001000,
        Female = 0x00002000,
        GenderMask = 0x00003000,

        // Species Flags
        SpeciesMask = 0x0000CF00,
        Human = 0x00000100,
        Horse = 0x00000200,
        Cat = 0x00000300,
        Dog = 0x00000400,
        LittleDog = 0x00000500,
        Deer = 0x00000600,
        Raccoon = 0x00000700,
        LargeBird = 0x00000800,
        SimWalkingDog = 0x00000900,
        SimWalkingLittleDog = 0x00000A00,
        SimLeadingHorse = 0x00000B00,
        Paddleboat = 0x00000C00,
        WaterScooter = 0x00000D00,
        Speedboat = 0x00000E00,
        Rowboat = 0x00000F00,
        /// <summary>
        /// HouseboatSmall is 0x4100, which is bit 14 plus the code 1, so it differs from Human
        /// (0x100) only in bit 14. Comparing the whole masked value tells the two apart.
        /// </summary>
        HouseboatSmall = 0x00004100,
        HouseboatMedium = 0x00004200,
        HouseboatLarge = 0x00004300,
        Shark = 0x00004400,
        Sailboat = 0x00004500,
        WindsurfBoard = 0x00004600,


        // Handedness Flags
        LeftHanded = 0x00100000,
        RightHanded = 0x00200000,
        HandednessMask = 0x00300000,
    }

    [ComVisible(false)]
    public enum CASCameraLerp : uint
    {
        NoLerp = 0,		// Can't get there from here
        AutoLerp = 1,	// Let the UI determine how long to Lerp
        MomentumLerp = 2,	// Transition with momentum
    }


    [ComVisible(false)]
    public enum CASFabricRegion : ushort
    {
        Region0 = 0,
        Region1 = 1,
        Region2 = 2,
        Region3 = 3,

        /// <summary>
        /// None is 65535, the largest ushort, which lies outside the regions 0 to 3.
        /// </summary>
        None = ushort.MaxValue
    }

    /// <summary>
    /// Each member below Mask is a distinct bit, but there is no [Flags] attribute, so
    /// Enum.ToString prints a combination as a number.
    /// </summary>
    [ComVisible(false)]
    public enum CASGeomFlags : uint
    {
        None = 0x00000000,
        Mergable = 0x00000001,
        IncludeMorphs = 0x00000002,
        IncludeTweaks = 0x00000004,
        IncludeTangents = 0x00000008,
        FourBoneSkinning = 0x10,
        TwoBoneSkinning = 0x20,
        TwoQuatSkinning = 0x40,
        OneQuatSkinning = 0x80,
        SpecLevel0 = 0x100,
        SpecLevel1 = 0x200,
        SpecLevel2 = 0x400,
        SpecLevel3 = 0x800,
        SpecLevel4 = 0x1000,
        SpecLevel5 = 0x2000,
        Sorted = 0x4000,
        ShadowCaster = 0x8000,
        /// <summary>
        /// The OR of all sixteen bits, from 0x1 to 0x8000, is 0xFFFF.
        /// </summary>
        Mask = (IncludeMorphs |
                    IncludeTweaks |
                    IncludeTangents |
                    Mergable |
                    SpecLevel0 |
                    SpecLevel1 |
                    SpecLevel2 |
                    SpecLevel3 |
                    SpecLevel4 |
                    SpecLevel5 |
                    FourBoneSkinning |
                    TwoBoneSkinning |
                    TwoQuatSkinning |
                    OneQuatSkinning |
                    Sorted |
                    ShadowCaster)
    }

    /// <summary>
    /// The values are implicit, from 0 to 7, stored as ulong.
    /// </summary>
    [ComVisible(false)]
    public enum CASHighlightModes : ulong
    {
        None,
        Parts,
        Blends,
        Makeup,
        Patterns,
        FBDBody,
        FBDHead,
        CCMAdvanced, //Pet Body Coloration UI mode
    }

    /// <summary>
    /// The values ascend, and the gaps to the next value are Face 3000, Beard 2000, Top 10000,
    /// Bottom 5000, Hair 10000, Shoes 1400, WristWear 450 and NeckWear 450. ArmWear has 467 left up
    /// to MAX, which is 32767, the largest short.
    /// </summary>
    [ComVisible(false)]
    public enum CASHumanVertexIDOffsets : int
    {
        Face = 0,
        Beard = 3000,
        Top = 5000,
        Bottom = 15000,
        Hair = 20000,
        Shoes = 30000,
        WristWear = 31400,
        NeckWear = 31850,
        ArmWear = 32300,
        MAX = 32767
    }

    [ComVisible(false)]
    public enum CASMapFlags : uint
    {
        Detail = 0x00000001,
        Normal = 0x00000002,
        Diffuse = 0x00000004,
        Specular = 0x00000008,
        /// <summary>
        /// Mask is 0xF, the four map bits together.
        /// </summary>
        Mask = Detail | Normal | Diffuse | Specular
    };

    // CAS Part.Flags
    [ComVisible(false)]
    public enum CASPartFlags : uint
    {
        /// <summary>
        /// The type has no [Flags] attribute, and Hair through Accessories are the bits 0x01 to
        /// 0x10.
        /// </summary>
        None = 0x00,
        Hair = 0x01,
        Scalp = 0x02,
        Face = 0x04,
        Body = 0x08,
        Accessories = 0x10,
        /// <summary>
        /// accessory duplicates Accessories at 0x10. With two names on one value, Enum.ToString and
        /// Enum.GetName may return either name.
        /// </summary>
        accessory = 0x10, // alias
        Mask = 0x1f,
        /// <summary>
        /// Atlas ORs the five part bits to 0x1F, the same value as Mask.
        /// </summary>
        Atlas = Hair | Scalp | Face | Body | Accessories,
    }

    /// <summary>
    /// The gaps to the next value are Body 15000, Tail 2000, TailShort 1000, TailCurl 2000 and
    /// EarsUp 1000; EarsDown has 11767 left up to MAX at 32767.
    /// </summary>
    [ComVisible(false)]
    public enum CASPetVertexIDOffsets : int
    {
        Body = 0,
        Tail = 15000,
        TailShort = 17000,
        TailCurl = 18000,
        EarsUp = 20000,
        EarsDown = 21000,
        MAX = 32767
    }

    /// <summary>
    /// The members are independent 64-bit values written in decimal with ul suffixes. They follow
    /// no order, and NoSkinTone is the only member at zero.
    /// </summary>
    [ComVisible(false)]
    public enum CASSkinTones : ulong
    {
        RedSkinTone = 16718942154306405357ul,
        NoSkinTone = 0,
        HumanSkinTone = 16764603368953075979ul,
        MannequinSkinTone = 5388694181538607522ul,
        AlienSkinTone = 10664257489148320948ul,
        BlueSkinTone = 8416617411484438068ul,
        RedToneSkinTone = 3191437327801124089ul,
        YellowToneSkinTone = 6542722775613887898ul,
        PetSkinTone = 3067435768076268991ul,
        PurpleSkinTone = 4208175647903220781ul,
        MonochromaticSkinTone = 13347693810814633239ul,
        AquaSkinTone = 15856443311637000168ul,
        PinkSkinTone = 15475186560318337848ul,
        GoldSkinTone = 1517853597671052726ul,
        GreenToblueSkinTone = 4728685993451340342ul,
        GreenSkinTone = 2751605866008866797ul,
    }

    /// <summary>
    /// In decimal the values are 1 to 8, then 20 to 130 in steps of 10, then 200 to 300 in steps of
    /// 20.
    /// </summary>
    [ComVisible(false)]
    public enum CASSortLayer : uint
    {
        None = 0,
        //Body as undersuit
        Skin = 0x0001,
        Tatoo = 0x0002,
        BodyHair = 0x0003,
        Underwear = 0x0004,
        //Part as undersuit
        TuckedIn = 0x0005,
        StandardPants = 0x0006,
        Untucked = 0x0007,
        Accessory = 0x0008,
        //Body as makeup
        Freckles = 0x0014,
        Moles = 0x001e,
        Weathering = 0x0028,
        Foundation = 0x0032,
        EyeShadow = 0x003c,
        EyeLiner = 0x0046,
        Mascara = 0x0050,
        Blush = 0x005a,
        Lipstick = 0x0064,
        Eyebrows = 0x006e,
        FacialHair = 0x0078,
        CostumeMakeup = 0x0082,

        //New Pet Sort Layers
        PetBaseLayer = 0x00C8,
        PetPeltLayer = 0x00DC,
        PetBody = 0x00F0,
        PetEyes = 0x0104,
        PetHair = 0x0118,
        PetAccessory = 0x012C,
    }

    [ComVisible(false)]
    public enum CASTextureCounts : ulong
    {
        SecondaryNormalMapCount = 2,
    }

    /// <summary>
    /// One plain number is mixed with 64-bit masks. FirstNonPartComponent is 60, and FacialBlends,
    /// BodyShape, SkinTone and HairColors are bits 60 to 63. The part masks set bits whose
    /// positions are BodyTypes values: TopicalDetails is bits 27 to 29 (Moles, Freckles,
    /// AgeWeathering), Tattoos is bits 33 and 34, BodyHair is bits 39 to 46, and CoatColoration is
    /// bits 53 and 54 (PeltLayer, BasePeltLayer). Renumbering BodyTypes breaks this match.
    /// </summary>
    [ComVisible(false)]
    public enum CASUniformComponents : ulong
    {
        FirstNonPartComponent = 60,

        FacialBlends = 0x1000000000000000,
        BodyShape = 0x2000000000000000,
        SkinTone = 0x4000000000000000,

        /// <summary>
        /// 0x8000000000000000 is bit 63, the top bit of a ulong.
        /// </summary>
        HairColors = 0x8000000000000000,
        CoatColoration = 0x0060000000000000,
        BodyHair = 0x00007F8000000000,
        TopicalDetails = 0x0000000038000000,
        Tattoos = 0x0000000600000000
    }

    /// <summary>
    /// The regions step by 10 from Head at 60 to FullBody at 150. None is 0 and listed last, which
    /// does not change its value.
    /// </summary>
    [ComVisible(false)]
    public enum CCMAdvancedPickRegions : ulong
    {
        Head = 60,
        Chest = 70,
        Back = 80,
        Belly = 90,
        Tail = 100,
        RightForeleg = 110,
        LeftForeleg = 120,
        RightHindLeg = 130,
        LeftHindLeg = 140,
        FullBody = 150,
        None = 0
    }

    /// <summary>
    /// The regions step by 10 from 60 to 90, and None is 0.
    /// </summary>
    [ComVisible(false)]
    public enum FBDBodyPickRegions : ulong
    {
        Head = 60,
        Body = 70,
        Legs = 80,
        Tail = 90,
        None = 0
    }

    /// <summary>
    /// The regions step by 10 from Ears at 60 to Muzzle at 130, and None is 0.
    /// </summary>
    [ComVisible(false)]
    public enum FBDHeadPickRegions : ulong
    {
        Ears = 60,
        Eyes = 70,
        Cheek = 80,
        Nose = 90,
        Body = 100,
        Legs = 110,
        Tail = 120,
        Muzzle = 130,
        None = 0
    }


    /// <summary>
    /// Unlike the other pick-region enums, this one starts at 50, stepping by 10 up to Eyeballs at
    /// 90.
    /// </summary>
    [ComVisible(false)]
    public enum FaceBlendPickRegions : ulong
    {
        Head = 50,
        Mouth = 60,
        Nose = 70,
        Eyes = 80,
        Eyeballs = 90,
        None = 0
    }

    /// <summary>
    /// Bits 0 to 15 are face-area categories and bits 16 to 20 are species categories, so one value
    /// can hold both. There is no [Flags] attribute.
    /// </summary>
    [ComVisible(false)]
    public enum FacialBlendCategories : uint
    {
        None = 0,

        Basic = 0x00000001,
        Global = 0x00000002,
        Bridge = 0x00000004,
        Brow = 0x00000008,
        Cheek = 0x00000010,
        Chin = 0x00000020,
        Ear = 0x00000040,
        Eyelid = 0x00000080,
        Eyeshape = 0x00000100,
        Front = 0x00000200,
        Jaw = 0x00000400,
        Lower = 0x00000800,
        Nostril = 0x00001000,
        Side = 0x00002000,
        Tip = 0x00004000,
        Upper = 0x00008000,

        Horse = 0x00010000,
        Cat = 0x00020000,
        Dog = 0x00040000,
        LittleDog = 0x00080000,
        PetCommon = 0x00100000
    }

    /// <summary>
    /// Each region is one bit, and EarsAlt at bit 12 follows Neck at bit 11 with no gap.
    /// </summary>
    [ComVisible(false)]
    public enum FacialBlendRegions : uint
    {
        None = 0,

        Cheek = 0x00000001,
        Head = 0x00000002,
        Jaw = 0x00000004,
        Mouth = 0x00000008,
        Nose = 0x00000010,
        Ears = 0x00000020,
        Eyelashes = 0x00000040,
        Eyes = 0x00000080,
        Brow = 0x00000100,
        Body = 0x00000200,
        Legs = 0x00000400,
        Neck = 0x00000800,

        EarsAlt = 0x00001000,
    }


    /// <summary>
    /// Enumaration of the various foods available on the work choose your favorite food screen
    /// </summary>
    [ComVisible(false)]
    public enum FavoriteFoodType : uint
	{
		None,
		BellagianWaffles,
		FrenchToast,
		Pancakes,
		FruitParfait,
		AutumnSalad,
		Cheesesteak,
		DimSum,
		FishAndChips,
		GrilledCheese,
		GrilledSalmon,
		Hamburger,
		HotDog,
		LobsterThermador,
		MacAndCheese,
		PeanutButterAndJelly,
		GoopyCarbonara,
		Ratatouille,
		Spaghetti,
		TriTipSteak,
		StewSurprise,
		RollSushi,
		Cobbler,
		Cookies,
		KeyLimePie,
		Crepe,
		EggRolls,
		Falafel,
		FrogsLegs,
		Shawarma,
		StirFry,
		VampireFood,
		FriedPeanutButterBanana,
		TofuDog,
		VegetarianFishAndChips,
		SpaghettiWithVeggiSauce,
		VeggiRolls,
		CheeseTofuSteak,
		Veggieburger,
		TriTipTofuSteak,
		VegetarianGrilledSalmon,
		VegetarianLobsterThermador,
		VegetarianDimSum,
		MushroomOmelette,
		AlooMasalaCurry,
		Ceviche,
		ChiliConCarne,
		FirecrackerShrimp,
		VegetarianChili,
		FirecrackerTofu,
		PorciniRisotto,
		PotatoAndTruffleTorte,
		PumpkinPie,
		Kelp,

		/// <summary>
		/// Count is 54, the number of members before it including None, so there are 53 foods. New
		/// foods must go before Count to keep it correct.
		/// </summary>
		Count

	}
}
