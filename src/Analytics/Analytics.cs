/*
 * Status, gender and log-level enums with explicit integer values, so each member keeps its number
 * if members are reordered.
 */
using UnityEngine;

namespace Analytics
{
   public enum EventRecordStatus
   {
      Failed = 0,
      Recorded = 1,
      UniqueCountExceeded = 2,
      ParamsCountExceeded = 3,
      LogCountExceeded = 4,
      LoggingDelayed = 5
   }
   
   public enum UserGender
   {
      None = 0,
      Male = 1,
      Female = 2
   }
   
   public enum LogLevel
   {
      None = 0,
      CriticalOnly = 1,
      Debug = 2,
      All = 3
   }
}
