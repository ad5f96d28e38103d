/*
 * Customer categories with implicit values 0, 1 and 2 in declaration order.
 */
using System.Text.Json.Serialization;

namespace Net.Obmeno.LeisureStation.Domain.Enums;

public enum VisitorType
{
    // 会員
    Member,

    // 後日指定販売（系統連携）
    SystemIntegration,

    // 一見客
    Visitor
}
