// How an object holds its board cell: Alone takes it whole, Coexist lets other Coexist objects share it.
public enum GridOccupancyType
{
    eOccupancyNone,
    eOccupancyAlone,
    eOccupancyCoexist
}
