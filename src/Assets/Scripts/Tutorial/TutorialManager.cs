/*
 * Records which tutorial sections are done and plays one section at a time by putting its guide
 * prefab under this object. LoadTutorial marks a section as running and swaps in a fresh guide.
 * CompleteSection records a section and, if it is the running one, ends it and destroys its guide.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.General;
using UnityEngine;

namespace Assets.Scripts.Tutorial
{
    /// <summary>
    /// The player's tutorial: the sections completed, and the one being played, whose guide is
    /// loaded from "Tutorial/&lt;section&gt;".
    /// </summary>
    public class TutorialManager : MonoBehaviourSingleton<TutorialManager>
    {
        private readonly HashSet<TutorialSection> _completedSections = new HashSet<TutorialSection>();
        private TutorialSection _section;
        private GameObject _guide;

        public bool IsTutorialing { get; private set; }

        public bool IsTutorialComplete(TutorialSection section)
        {
            return _completedSections.Contains(section);
        }

        public void CompleteSection(TutorialSection section)
        {
            // The set ignores duplicates. A section other than the running one is recorded without
            // touching the current guide.
            _completedSections.Add(section);
            if (IsTutorialing && _section == section)
            {
                IsTutorialing = false;
                Destroy(_guide);
            }
            Debug.Log("[Tutorial] " + section + " complete");
        }

        /// <summary>Starts the section at the step; onLoaded runs once its guide is loaded.</summary>
        public void LoadTutorial(TutorialSection section, int step, Action onLoaded)
        {
            IsTutorialing = true;
            _section = section;
            // Any earlier guide is destroyed first, so only one guide lives here even when a
            // section loads while another is running.
            if (_guide)
            {
                Destroy(_guide);
            }
            // With caching on, loading the same section again reuses the loaded prefab and only
            // makes a new copy.
            _guide = MonoBehaviourSingleton<ResourcesManager>.Instance.LoadAsset<GameObject>("Tutorial/" + section, true);
            // Passing false keeps the prefab's local placement under this object.
            _guide.transform.SetParent(transform, false);
            Debug.Log("[Tutorial] " + section + " step " + step);
            if (onLoaded != null)
            {
                // The callback runs at once in this call, because loading is synchronous.
                onLoaded();
            }
        }
    }
}
