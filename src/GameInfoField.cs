using UnityEngine;

//游戏数据属性的字段信息
public class GameInfoField
{
    //应用内的经验号
    public static string GAME_USER_ROLEID = "roleId";
    //应用内的角色
    public static string GAME_USER_ROLE_NAME = "roleName";
    //应用内的等级
    public static string GAME_USER_LV = "lv";
    //应用内的服务器
    public static string GAME_USER_SERVER_NAME = "serverName";
    //应用内的服务器Id
    public static string GAME_USER_SERVER_ID = "serverId";
    //应用内的余额
    public static string GAME_USER_BALANCE = "balance";
    //vip
    public static string GAME_USER_GAMER_VIP = "vip";
    //游戏公会
    public static string GAME_USER_PARTY_NAME = "partyName";
    //game_token
    public static string GAME_TOKEN = "token";
    //汇率
    public static string GAME_EXCHANGE_RATE = "ExchangeRate";
    //平台用户的余额
    public static string GAME_PAY_MONEY = "paymoney";
    //============ 订单属性========================
    //平台分配给用户的uid
    public static string GAME_PLAT_UID = "platuid";
    //游戏内商品名称
    public static string GAME_GOOD_NAME = "goodName";
    //游戏内的物品Id
    public static string GAME_GOOD_ID = "goodId";
    //订单订单号
    public static string GAME_PAY_ORDER = "orderId";
    //购买得用户信息
    public static string GAME_PAY_UERINFO = "userInfo";
    //商品id
    public static string GAME_PRODUCT_ID = "productId";
    //回调函数
    public static string GAME_PAY_CALLBACK = "CallbackUrl";


    //========Google 平台===================
    //平台分配给用户的uid
    public static string GAME_UID = "userId";
    //平台分配给用户的token
    public static string GAME_PLAT_TOKEN = "platToken";
    //货币
    public static string GAME_CURRENCY = "currency";
    //支付道具
    public static string GAME_ITEM_ID = "itemId";
}
