// Working replacement for the off-screen indicator asset (Greyman.OffScreenIndicator): keeps the
// tracked targets and the indicator kind each one shows; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public class OffScreenIndicator : MonoBehaviour
    {
        [Serializable]
        public class TrackedTarget
        {
            public Transform target;
            public int indicatorID;
        }

        public List<TrackedTarget> targets = new List<TrackedTarget>();

        // A target already tracked keeps its first indicator.
        public void AddIndicator(Transform target, int indicatorID)
        {
            if (target == null || targets.Exists(t => t.target == target)) return;
            targets.Add(new TrackedTarget { target = target, indicatorID = indicatorID });
        }

        public void RemoveIndicator(Transform target)
        {
            targets.RemoveAll(t => t.target == target);
        }
    }
}
