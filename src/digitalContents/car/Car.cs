using System.Collections.Generic;
using UnityEngine;
using neptune.core;

namespace digitalContents.car
{
    /// <summary>
    /// One car of a CarManager: its body and the materials it can wear, its doors and the angle
    /// they open to.
    /// </summary>
    public class Car : NBehaviour
    {
        public CarModel Model;
        public DoorState DoorState = DoorState.Close;

        public MeshRenderer Body;
        public List<Material> MaterialList;
        public int MaterialIndex;

        public List<Transform> DoorList;
        public Vector3 DoorOpenAngle;
    }
}
