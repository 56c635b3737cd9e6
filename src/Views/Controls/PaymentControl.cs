/*
 * Lists the in-app products and subscriptions in a radio group, shows past purchases under them,
 * and records which product the user selects. Initialize stores the activity and owning
 * PaymentDialog, wires the help and subscription-management buttons, subscribes to the billing
 * service's BillingDataFetched event and then starts a background fetch. When the data arrives,
 * the handler stores the product and purchase lists, hides the loading spinner and rebuilds the
 * radio group and description text. Clicking a radio button sets SelectedSkuDetails and enables
 * the dialog's OK button. OnDismiss removes the event subscription that Initialize added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.BillingClient.Api;
using AndroidX.Fragment.App;
using static Android.BillingClient.Api.BillingClient;
using static Com.TalmeRex.Launcher.WinX.Utility.Utilities;

namespace Com.TalmeRex.Launcher.WinX.Views.Controls
{
    public class PaymentControl : Android.Widget.LinearLayout
    {
        protected MainActivity mainActivity;
        PaymentDialog paymentDialog;
        Android.Widget.TextView skuDescription;
        Android.Widget.RadioGroup skuRadioGroup;
        Android.Widget.ProgressBar skuListLoadingProgress;
        IList<SkuDetails> skuDetailsList;
        IList<Purchase> purchasedSkuList;
        public SkuDetails SelectedSkuDetails { get; private set; }

        public PaymentControl(Android.Content.Context context) : base(context)
        {
            DrawViews(context);
        }

        public PaymentControl(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            DrawViews(context);
        }

        public PaymentControl(Android.Content.Context context, Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            DrawViews(context);
        }

        protected PaymentControl(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        void DrawViews(Android.Content.Context context)
        {
            // The inflater comes from the static MainActivityInstance rather than the context
            // parameter, so that instance must already exist when this control is created.
            var inflater = (Android.Views.LayoutInflater)MainActivity.MainActivityInstance.GetSystemService(Android.Content.Context.LayoutInflaterService);
            inflater.Inflate(Resource.Layout.PaymentControl, this);
        }

        public void Initialize(MainActivity mainActivity, PaymentDialog paymentDialog)
        {
            this.mainActivity = mainActivity;
            this.paymentDialog = paymentDialog;
            skuRadioGroup = FindViewById<Android.Widget.RadioGroup>(Resource.Id.skuRadioGroup);
            skuListLoadingProgress = FindViewById<Android.Widget.ProgressBar>(Resource.Id.allPaymentsLoadingProgress);
            skuDescription = FindViewById<Android.Widget.TextView>(Resource.Id.skuDescription);
            var supportButton = FindViewById<RibbonHorizontalButtonControl>(Resource.Id.whyWindowsXSupportButton);
            var manageButton = FindViewById<RibbonHorizontalButtonControl>(Resource.Id.manageSubscriptionsButton);
            supportButton.Click += (sender, args) =>
            {
                // The payment dialog is dismissed before the help window opens, so the two are not
                // shown at the same time.
                paymentDialog.Dismiss();
                mainActivity.WindowsManager.CreateNewWindowAsync("Personalize", nameof(Resource.Layout.HelpPage), 14);
            };
            manageButton.Click += (sender, args) =>
            {
                // The general subscriptions page is used when there are no purchases or the first
                // purchase's SKU does not contain "subscription"; otherwise the SKU and this app's
                // package name are added as query parameters.
                string url = (purchasedSkuList == null || purchasedSkuList.Count == 0 || !purchasedSkuList[0].Sku.Contains("subscription"))
                    ? "https://play.google.com/store/account/subscriptions"
                    : $"https://play.google.com/store/account/subscriptions?sku=" + purchasedSkuList[0].Sku + "&package=" + mainActivity.ApplicationContext.PackageName;
                OpenBrowserAsync(mainActivity, url, false);
            };

            // The handler is attached before the fetch starts, so any data the fetch raises
            // reaches this control.
            RegisterOrUnRegisterEvents(true);
            mainActivity.BillingService.FetchPurchaseDetailsInBackground(true, true);
        }

        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            base.DispatchDraw(canvas);
        }

        void RefreshPaymentsRadioButtonsView()
        {
            // All children are removed first, so each billing update rebuilds the list instead of
            // adding to it.
            skuRadioGroup.RemoveAllViews();
            if (skuDetailsList != null)
            {
                foreach (var skuDetails in skuDetailsList)
                {
                    // The donation SKU is listed only when at least one purchase of any SKU
                    // exists.
                    if(skuDetails.Sku == "com.talmerex.launcher.winx.inapp.donation")
                    {
                        if(purchasedSkuList != null && purchasedSkuList.Count != 0)
                        {
                            CreateRadioButtonAndAddToRadioGroup(skuDetails);
                        }
                    }
                    else
                    {
                        CreateRadioButtonAndAddToRadioGroup(skuDetails);
                    }
                }
            }
        }
        void RefreshSkuDescriptionTextView()
        {
            // A null or empty product list shows the "nothing found" message; otherwise any
            // earlier message is cleared.
            if(skuDetailsList == null || skuDetailsList.Count == 0)
            {
                skuDescription.Text = mainActivity.GetString(Resource.String.NothingFoundMessage);
            }
            else
            {
                skuDescription.Text = string.Empty;
            }
        }
        /// <summary>
        /// Adds up to three children to the radio group for one product: the radio button, its
        /// description and, if bought, a purchase box. The button's Tag holds the SKU id that
        /// skuRadioButton_Click reads back.
        /// </summary>
        Android.Widget.RadioButton CreateRadioButtonAndAddToRadioGroup(SkuDetails skuDetails)
        {
            // The title is cut at its first '(' with the rest dropped; for example, "Pro (App)"
            // becomes "Pro " and the button reads "Pro  (price)". A title with no '(' is kept
            // whole.
            var skuTitle = skuDetails.Title.Split(new[] { '(' }, 2)[0];
            var radioButton = new Android.Widget.RadioButton(mainActivity)
            {
                Text = skuTitle + " (" + skuDetails.Price + ")",
                Tag = skuDetails.Sku,
                TextSize = (float)mainActivity.DeviceConstants.TextSize,
                TextAlignment = Android.Views.TextAlignment.ViewStart
            };
            radioButton.SetTextColor(Utility.ThemeUtilities.MyTextColor);
            var controlMarginSize = mainActivity.DeviceConstants.ControlMargin;
            var xxMarginSize = mainActivity.DeviceConstants.XXWideMargin;
            radioButton.SetPaddingRelative(0, controlMarginSize, 0, controlMarginSize);
            radioButton.Click += skuRadioButton_Click;
            skuRadioGroup.AddView(radioButton);
            var skuTextView = new Android.Widget.TextView(mainActivity)
            {
                Text = skuDetails.Description.Replace(Environment.NewLine, string.Empty),
                TextSize = (float)mainActivity.DeviceConstants.SmallTextSize
            };
            skuTextView.SetPaddingRelative(xxMarginSize, 0, xxMarginSize, controlMarginSize);
            skuRadioGroup.AddView(skuTextView);
            // The first purchase with a matching SKU is shown, whatever its purchase state.
            var purchase = purchasedSkuList.FirstOrDefault(t => t.Sku == skuDetails.Sku);
            if(purchase != null)
            {
                var layoutParams = new Android.Widget.LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.WrapContent)
                {
                    MarginStart = xxMarginSize,
                    MarginEnd = xxMarginSize
                };
                var purchasedItemContainer = new Android.Widget.LinearLayout(mainActivity)
                {
                    Orientation = Android.Widget.Orientation.Vertical,
                    LayoutParameters = layoutParams
                };
                purchasedItemContainer.SetBackgroundResource(Resource.Drawable.OutlineRoundedRectangleForPopup);
                // Legacy mode uses radius 0, which gives square corners; otherwise the narrow
                // radius is used.
                var colorOverride = mainActivity.LauncherSettings.IsLegacyWindows10Mode ? 0 : mainActivity.DeviceConstants.NarrowRadius;
                Utility.Utilities.SetRoundedViewColorAndRadius(purchasedItemContainer, Utility.ThemeUtilities.WindowColorGradient2, colorOverride, Utility.ThemeUtilities.OutlineColor1);
                purchasedItemContainer.SetPaddingRelative(0, 0, 0, mainActivity.DeviceConstants.TinyMargin);
                var purchaseDateString = DisplayableDateLocalTime(mainActivity, purchase.PurchaseTime, "{0} {1}");
                AddPurchaseRelatedTextBox(purchasedItemContainer, Resource.String.PurchaseDateText, purchaseDateString);
                AddPurchaseRelatedTextBox(purchasedItemContainer, Resource.String.PurchaseStatusText, purchase.PurchaseState.ToString());
                if (purchase.Sku == "com.talmerex.launcher.winx.inapp.donation")
                {
                    var purchaseDateTime = Utility.Utilities.ConvertLongToDateTime(purchase.PurchaseTime);
                    // The remaining time is counted from 7 days after purchase. For a purchase 2
                    // days and 3 hours ago, that is 4 days 21 hours, so Days is 4 and the text
                    // shows 5.
                    var remainingDaysForAdFree = purchaseDateTime.AddDays(7) - DateTime.Now;
                    AddPurchaseRelatedTextBox(purchasedItemContainer, Resource.String.AdsSupportExpiryText, string.Format("{0}", remainingDaysForAdFree.Days + 1));
                }
                skuRadioGroup.AddView(purchasedItemContainer);
            }
            // This is set after the purchase box is added, so a bought product is still listed
            // with its details, only disabled.
            radioButton.Enabled = ShouldThisSkuBeEnabledForPurchase(skuDetails);
            return radioButton;
        }

        /// <summary>
        /// Only purchases in the Purchased state count, so a purchase in any other state does not
        /// disable a product.
        /// </summary>
        bool ShouldThisSkuBeEnabledForPurchase(SkuDetails skuDetails)
        {
            //If the professional in-app has been purchased, we will disable all subscriptions
            var skusToSkipAsProfessionalPurchaseExists = purchasedSkuList.Any(t => t.Sku == "com.talmerex.launcher.winx.inapp.professional" && t.PurchaseState == PurchaseState.Purchased);
            if(skusToSkipAsProfessionalPurchaseExists && skuDetails.Type == "subs")
            {
                return false;
            }
            //If we have already purchased a sku, we should disable since we don't support multiple sku purchases of the same item
            var existingSku = purchasedSkuList.Any(t => t.Sku == skuDetails.Sku && t.PurchaseState == PurchaseState.Purchased);
            if(existingSku)
            {
                return false;
            }
            return true;
        }
        void AddPurchaseRelatedTextBox(Android.Views.ViewGroup container, int stringFormatResourceId, string data)
        {
            var radioButton = new Android.Widget.TextView(mainActivity)
            {
                Text = string.Format(mainActivity.GetString(stringFormatResourceId), data),
                TextSize = (float)mainActivity.DeviceConstants.SmallTextSize
            };
            var controlMarginSize = mainActivity.DeviceConstants.ControlMargin;
            var tinyMarginSize = mainActivity.DeviceConstants.TinyMargin;
            radioButton.SetPaddingRelative(controlMarginSize, tinyMarginSize, controlMarginSize, 0);
            container.AddView(radioButton);
        }
        void skuRadioButton_Click(object sender, EventArgs e)
        {
            // The SKU id comes from the Tag set in CreateRadioButtonAndAddToRadioGroup.
            var selectedSku = (string)((Android.Widget.RadioButton)sender).Tag;
            if (selectedSku != null)
            {
                // If no product matches, SelectedSkuDetails becomes null, and the OK button is
                // still enabled below.
                SelectedSkuDetails = skuDetailsList.FirstOrDefault(t => t.Sku == selectedSku);
            }
            paymentDialog.EnableOKButton();
        }

        public void OnDismiss()
        {
            RegisterOrUnRegisterEvents(false);
        }

        /// <summary>
        /// Register and unregister use the same method reference, so the -= in OnDismiss removes
        /// exactly the handler that Initialize added.
        /// </summary>
        private void RegisterOrUnRegisterEvents(bool register)
        {
            if (register)
            {
                mainActivity.BillingService.BillingDataFetched += BillingService_BillingDataFetched;
            }
            else
            {
                mainActivity.BillingService.BillingDataFetched -= BillingService_BillingDataFetched;
            }
        }

        private void BillingService_BillingDataFetched(object sender, Data.App.BillingDataEventArgs e)
        {
            skuDetailsList = e.SkuDetails;
            purchasedSkuList = e.PurchaseDetails;
            // The spinner is hidden on the first update and stays hidden for later ones.
            skuListLoadingProgress.Visibility = Android.Views.ViewStates.Gone;
            RefreshPaymentsRadioButtonsView();
            RefreshSkuDescriptionTextView();
        }
    }
}
