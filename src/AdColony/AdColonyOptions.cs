/*
 * Enums for ad orientation, user metadata, ad zone kinds and in-app-purchase engagement under the
 * AdColony namespace. The three metadata enums pin Unknown to zero, so a default-initialized field
 * of those types reads as Unknown.
 */
using System;
using UnityEngine;

namespace AdColony
{
   public enum AdOrientationType
   {
      AdColonyOrientationPortrait,
      AdColonyOrientationLandscape,
      AdColonyOrientationAll
   }

   public enum AdMetadataGenderType
   {
      Unknown = 0,
      Male,
      Female
   }

   public enum AdMetadataMaritalStatusType
   {
      Unknown = 0,
      Single,
      Married
   }

   public enum AdMetadataEducationLevelType
   {
      Unknown = 0,
      GradeSchool,
      SomeHighSchool,
      HighSchool,
      SomeCollege,
      AssociateDegree,
      BachelorDegree,
      GraduateDegree
   }

   public enum AdZoneType
   {
      AdColonyZoneTypeInterstitial,
      AdColonyZoneTypeBanner,
      AdColonyZoneTypeNative
   }
   
   public enum AdsIAPEngagementType
   {
      AdColonyIAPEngagementEndCard,
      AdColonyIAPEngagementOverlay
   }
}
