namespace AlveNia {
    /// <summary>
    ///   A strongly typed resource class for the program's images (blank placeholders in Icons.resx).
    /// </summary>
    internal class Icons {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Icons() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AlveNia.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static global::System.Drawing.Bitmap NotAvailable {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NotAvailable", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _11_strip_panel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_11_strip_panel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _12_strip {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_12_strip", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _13_bars {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_13_bars", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _14_indicator {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_14_indicator", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _15_3_clipboard {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_15_3_clipboard", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _16_add_column {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_16_add_column", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _16_add_row {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_16_add_row", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _16_del_row {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_16_del_row", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _16_delete_column {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_16_delete_column", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _17_5_inquiry {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_17_5_inquiry", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _17_6_system {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_17_6_system", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _17_7_personal {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_17_7_personal", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _17_8_industry {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_17_8_industry", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _17_inquiry_1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_17_inquiry_1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _1_graphik {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_1_graphik", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_pausetrain {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_pausetrain", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_train_1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_train_1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_train_2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_train_2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_train_3 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_train_3", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_train_4 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_train_4", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _20_train_5 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_20_train_5", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _21_4_symbol_lookup {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_21_4_symbol_lookup", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _21_symbol_1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_21_symbol_1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _21_symbol_2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_21_symbol_2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _21_symbol_3 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_21_symbol_3", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _22_synchr {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_22_synchr", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _23_1_openws {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_23_1_openws", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _23_2_savews {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_23_2_savews", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _25_9_recent {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_25_9_recent", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _26_1_minute {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_26_1_minute", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _26_2_15minute {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_26_2_15minute", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _26_3_hour {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_26_3_hour", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _26_4_daily {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_26_4_daily", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _27_geofraphy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_27_geofraphy", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _27_instrument {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_27_instrument", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _28_tf_add {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_28_tf_add", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _28_tf_dec {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_28_tf_dec", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _2_graphiks {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_2_graphiks", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_fib_fan {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_fib_fan", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_price_retr {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_price_retr", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_time_cycles {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_time_cycles", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_time_retr {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_time_retr", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_trendline {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_trendline", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _31_vertical_line {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_31_vertical_line", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _3_1_list {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_3_1_list", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _3_2_list_copy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_3_2_list_copy", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _3_list {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_3_list", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _4_dependence_2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_4_dependence_2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _5_lamp_1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_5_lamp_1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _6_lamp {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_6_lamp", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _7_1_bspanel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_7_1_bspanel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _7_2_inipanel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_7_2_inipanel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _7_3_mapanel {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_7_3_mapanel", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _7_lamp {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_7_lamp", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _8_library {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_8_library", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap _9_preferences {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("_9_preferences", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap add_group_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("add_group_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap add_indicator_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("add_indicator_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap add_tab {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("add_tab", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_down_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_down_green", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_up_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_up_green", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap buy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("buy", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap collapse_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("collapse_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap connect {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("connect", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap correlation {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("correlation", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap crosshair {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("crosshair", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap del_indicator_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("del_indicator_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap del_tab {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("del_tab", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap disconnect {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("disconnect", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap doc_layout_1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_layout_1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap doc_layout_2 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc_layout_2", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_pitchfork {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_pitchfork", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_rectangle {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_rectangle", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_speed_resistanse {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_speed_resistanse", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_text_label {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_text_label", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_time_cycles {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_time_cycles", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap dt_triangle {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dt_triangle", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap edit_tab {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("edit_tab", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap editor {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("editor", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Icon editor_ico {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("editor_ico", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap expand_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("expand_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap favorite_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("favorite_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap favorite_add_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("favorite_add_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap flat {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("flat", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap high_low_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("high_low_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap logo_64 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("logo_64", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap magnif_glass {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("magnif_glass", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap market_map_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("market_map_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap order_elements_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("order_elements_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap order_window {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("order_window", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Icon order_window_ico {
            get {
                return ((global::System.Drawing.Icon)(ResourceManager.GetObject("order_window_ico", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ow_executions_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ow_executions_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ow_history_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ow_history_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ow_open_orders_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ow_open_orders_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap ow_portfolio_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ow_portfolio_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap relative_strength {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relative_strength", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap relativity_panel_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("relativity_panel_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap reset_tab {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reset_tab", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap select_all_indicators_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("select_all_indicators_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap sell {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("sell", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap show_trades_on_chart_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("show_trades_on_chart_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap trading_panel_16 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("trading_panel_16", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap tree {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tree", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap what_if_gap {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("what_if_gap", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap what_if_noise {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("what_if_noise", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap what_if_settings {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("what_if_settings", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap zoom_box1 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zoom_box1", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap zoom_out_max {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zoom_out_max", resourceCulture)));
            }
        }
    }
}
