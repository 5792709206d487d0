/*
 * Initial single-franking state. Insert makes sure a franking exists, embeds it in the document
 * and then moves the context to InsertedState. When Context.Franking is null, a new franking
 * object goes to the property dialog, and the second null check skips everything else if
 * Context.Franking is still null afterwards. A wait dialog stays open during embedding and is
 * closed in finally, so it also closes when an exception escapes. Argument-null and cast
 * exceptions are only logged and leave the state unchanged.
 */
using System;

using EPortoCoreLib.Classes;
using EPortoCoreLib.Exceptions;

namespace EPortoAddIn.Classes.States.Single
{
    public class DefaultState : SingleFrankingState<EPortoCoreLib.Interfaces.IAddInManager>
    {
        #region constructors

        public DefaultState(EPortoCoreLib.Interfaces.IAddInManager addinManager)
            : base(addinManager)
        {
            Log.Info("Single.DefaultState created");
        }

        #endregion

        #region IAddInState implementation

        public override void Insert()
        {
            Log.Info();

            // If the user did not make his configuration yet show the franking dialog
            if (Context.Franking == null)
            {
                EPortoCoreLib.Interfaces.IFrankingObject Franking = Context.CreateFrankingObject();
                Context.DialogManager.ShowEPostageProperty(Franking, Context.ListLabelParent, false);
            }

            // If franking is selected change into the INSERTED STATE and show a label object
            if (Context.Franking != null)
            {
                EPortoCoreLib.Dialogs.WorkInProgressDialog dialogPleaseWait = new EPortoCoreLib.Dialogs.WorkInProgressDialog();

                try
                {
                    dialogPleaseWait.Show();
                    // Refresh paints the wait dialog before the synchronous insert runs.
                    dialogPleaseWait.Refresh();

                    Measurement.Start("Insert Internetmarke");
                    Context.EPortoManager.Insert(Context.Franking);
                    // The embedded flag and the state switch come after EPortoManager.Insert, so
                    // an exception from the insert leaves both untouched.
                    Context.Franking.IsEmbedded = true;
                    StateUp();
                    Measurement.Stop("Insert Internetmarke");
                }
                catch (ArgumentNullException ArgumentNullException)
                {
                    Log.Error(ArgumentNullException);
                }
                catch (CannotCastException CannotCastException)
                {
                    Log.Error(CannotCastException);
                }
                finally
                {
                    dialogPleaseWait.Close();
                }
            }
        }

        public override void StateUp()
        {
            Log.Debug();
            // The InsertedState constructor, through its base, rebuilds the shopping cart from
            // Context.Franking.
            Context.State = new InsertedState(Context);
        }

        #endregion
    }
}
