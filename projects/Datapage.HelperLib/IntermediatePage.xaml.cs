/*
 * A page function that acts as a go-between: the first time it loads, it shows ChildPage modally.
 * When the child returns, it calls the optional ReturnEvent and then ends itself with a new
 * DialogData built from the child's result. Callers must set ChildPage before the page loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public partial class  IntermediatePage : PageFunction<DialogData>
    {
        /// <summary>
        /// The Loaded event can fire again, for example when the page re-enters the tree. This flag
        /// makes sure the child page is opened only once.
        /// </summary>
        private Boolean FFirstLoad;
        private PageFunction<DialogData> FChildPage;

        private ReturnEventHandler<DialogData> FReturnEvent;

        public IntermediatePage()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFunction_Loaded);
        }

        public PageFunction<DialogData> ChildPage
        {
            get { return FChildPage; }
            set { FChildPage = value; }
        }

        public ReturnEventHandler<DialogData> ReturnEvent
        {
            get { return FReturnEvent; }
            set { FReturnEvent = value; }
        }
 
        void PageFunction_Loaded(object sender, RoutedEventArgs e)
        {
            if (!FFirstLoad)
            {
                DPApplication.ShowModalPage(this, FChildPage, Child_Return);
                FFirstLoad = true;
            }
        }

        /// <summary>
        /// ReturnEvent runs before OnReturn, so the outer handler sees the child's result before
        /// this page finishes. A null e.Result causes a throw when reading e.Result.Result.
        /// </summary>
        void Child_Return(object sender, ReturnEventArgs<DialogData> e)
        {
            if (FReturnEvent != null)
                FReturnEvent(sender, e);

            OnReturn(new ReturnEventArgs<DialogData>(new DialogData(e.Result.Result)));
        }
    }
}
