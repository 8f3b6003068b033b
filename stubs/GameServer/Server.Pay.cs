// Stand-in for the game server's pay actions: orders for known products, their confirmation, and
// the player's mystery shop.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public const int UnknownProduct = 801;
        public const int UnknownOrder = 802;
        private const int MysteryPayType = 3;

        /// <summary>Args [payType, itemId, payChannel]; answers [order id, whole price, order].</summary>
        [Action("payOrder")]
        private JsonData PayOrder(Request request)
        {
            int payType = (int)request.Args[0], itemId = (int)request.Args[1], channel = (int)request.Args[2];
            string product = (payType * 1000 + itemId).ToString();
            if (!Player["payProducts"].Keys.Contains(product))
            {
                throw new ServerError(UnknownProduct);
            }
            int price = (int)Player["payProducts"][product]["price"] / 100;
            Player["orderSeq"] = Int("orderSeq") + 1;
            string orderId = string.Format("P{0}{1:D6}", Player["id"], Int("orderSeq"));
            var order = new JsonData();
            order["payType"] = payType;
            order["itemId"] = itemId;
            order["product"] = product;
            order["price"] = price;
            order["confirmed"] = false;
            Player["orders"][orderId] = order;

            var info = new JsonData();
            info["product"] = product;
            info["price"] = price;
            info["channel"] = channel;
            string baseInfo = Player["id"] + "|" + Player["name"] + "|" + product;
            var orderData = new JsonData();
            orderData["sign"] = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(orderId + baseInfo + price))).ToLowerInvariant();
            orderData["base"] = baseInfo;
            orderData["info"] = info;
            orderData["orderId"] = orderId;
            return Array(orderId, price, orderData);
        }

        /// <summary>Args [order id]; credits an issued order once and answers {orderId, items, vip}.</summary>
        [Action("payConfirm")]
        private JsonData PayConfirm(Request request)
        {
            string orderId = request.Args[0].ToString();
            if (!Player["orders"].Keys.Contains(orderId) || (bool)Player["orders"][orderId]["confirmed"])
            {
                throw new ServerError(UnknownOrder);
            }
            JsonData order = Player["orders"][orderId];
            order["confirmed"] = true;
            JsonData items = Player["payProducts"][order["product"].ToString()]["items"];
            AddItems(items);
            Player["paid"] = Int("paid") + (int)order["price"];
            // The VIP level is the highest row of the game's VIP table whose Pay the paid total reaches.
            foreach (JsonData row in JsonMapper.ToObject(File.ReadAllText(Path.Combine(_dataDir, "VipConfig.json"))))
            {
                if (Int("paid") >= (int)row["Pay"] && Int("vip") < (int)row["Id"])
                {
                    Player["vip"] = (int)row["Id"];
                }
            }
            if ((int)order["payType"] == MysteryPayType)
            {
                foreach (JsonData entry in Player["mysteryShop"])
                {
                    if ((int)entry["id"] == (int)order["itemId"])
                    {
                        entry["soldOut"] = true;
                    }
                }
            }
            var data = new JsonData();
            data["orderId"] = orderId;
            data["items"] = items;
            data["vip"] = Player["vip"];
            return data;
        }

        /// <summary>Answers the player's entries: {id of a MysteriousStoreConfig row, soldOut, type}.</summary>
        [Action("mysteryShop")]
        private JsonData MysteryShop(Request request)
        {
            return Player["mysteryShop"];
        }
    }
}
