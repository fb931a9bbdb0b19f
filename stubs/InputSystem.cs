// Stand-in for Unity's Input System; InputControl.Press plays a key or mouse button.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputControl
    {
        internal static InputActionRebindingExtensions.RebindingOperation rebinding;
        public string path;
        public string name => path[(path.LastIndexOf('/') + 1)..];

        public static void Press(string path)
        {
            if (rebinding != null)
            {
                rebinding.Match(new InputControl { path = path });
                return;
            }

            // Here a press calls performed directly on each enabled action bound to exactly that
            // path, with an empty context; no button phases are simulated.
            InputAction.all.Where(action => action.enabled && action.controls[0].path == path).ToList()
                .ForEach(action => action.performed?.Invoke(default));
        }
    }

    public class InputAction
    {
        internal static List<InputAction> all = new();
        public InputControl[] controls;
        public bool enabled;
        public Action<CallbackContext> performed;

        public InputAction(string binding)
        {
            controls = [new InputControl { path = binding }];
            all.Add(this);
        }

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        public struct CallbackContext
        {
        }
    }

    public static class InputActionRebindingExtensions
    {
        public static RebindingOperation PerformInteractiveRebinding(this InputAction action) => new RebindingOperation { action = action };

        public class RebindingOperation
        {
            internal InputAction action;
            private string cancelingPath;
            private Action<RebindingOperation> onComplete;
            private Action<RebindingOperation> onCancel;
            public bool canceled;
            public InputControl selectedControl;

            private RebindingOperation With(Action change)
            {
                change();
                return this;
            }

            /// <summary>
            /// The path is ignored here, unlike the Input System, which skips matching controls
            /// while rebinding.
            /// </summary>
            public RebindingOperation WithControlsExcluding(string path) => this;

            public RebindingOperation WithCancelingThrough(string path) => With(() => cancelingPath = path);

            /// <summary>
            /// The wait is ignored here, so the first press ends the rebind at once.
            /// </summary>
            public RebindingOperation OnMatchWaitForAnother(float seconds) => this;

            public RebindingOperation OnComplete(Action<RebindingOperation> callback) => With(() => onComplete = callback);

            public RebindingOperation OnCancel(Action<RebindingOperation> callback) => With(() => onCancel = callback);

            public RebindingOperation Start() => With(() => InputControl.rebinding = this);

            internal void Match(InputControl control)
            {
                canceled = control.path == cancelingPath;
                action.controls[0] = canceled ? action.controls[0] : control;
                selectedControl = control;
                InputControl.rebinding = null;
                (canceled ? onCancel : onComplete)?.Invoke(this);
            }

            public void Dispose()
            {
            }
        }
    }
}

namespace UnityEngine.InputSystem.Samples.RebindUI
{
    public class RebindActionUI : MonoBehaviour
    {
    }
}
