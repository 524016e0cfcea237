/*
 * Converts between floor numbers and names: negatives become "n.UG", positives "n.OG", and zero
 * "EG". GetAvailableFloors lists FloorCount floors upward from the lowest and then reverses them,
 * so the highest floor comes first. With lowest −1 and a count of 3, the result is "1.OG", "EG",
 * "1.UG".
 */
using System.Collections.Generic;
using System;

namespace Talrovel.Studio.CadApi.XRefWizard.Calculator
{
    internal class AvailableFloorsCalculator
    {
        private readonly int _floorCount;

        public int FloorCount
        {
            get
            {
                return _floorCount;
            }
        }

        public AvailableFloorsCalculator(int floorCount = 1)
        {
            this._floorCount = floorCount;
        }

        public IEnumerable<string> GetAvailableFloors(int lowestFloorNumber)
        {
            var availableFloors = new List<string>();

            for (int i = lowestFloorNumber; i < lowestFloorNumber + _floorCount; i++)
            {
                availableFloors.Add(this.GetFloorNameFromFloorPosition(i));
            }

            availableFloors.Reverse();

            return availableFloors;
        }

         public string GetFloorNameFromFloorPosition(int floorNumber)
        {
            string floorName;

            if (floorNumber < 0)
            {
                floorName = string.Format("{0}.UG", Math.Abs(floorNumber));
            }
            else if (floorNumber > 0)
            {
                floorName = string.Format("{0}.OG", floorNumber);
            }
            else
            {
                floorName = string.Format("EG");
            }

            return floorName;
        }


         /// <summary>
         /// Searches the same range GetAvailableFloors covers and throws when the name falls
         /// outside it.
         /// </summary>
         public int GetFloorPositionFromFloorName(string serachedFloorName, int lowestFloorNumber)
         {
             for (int i = lowestFloorNumber; i < lowestFloorNumber + _floorCount; i++)
             {
                 if (this.GetFloorNameFromFloorPosition(i) == serachedFloorName)
                 {
                     return i;
                 }
             }

             throw new Exception(string.Format("No Floornumber for Floor '{0}' found", serachedFloorName));
         }
    }
}
