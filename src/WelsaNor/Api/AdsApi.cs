/*
 * Registers endpoints that read ads from PostgreSQL with Dapper and store contact messages. Each
 * handler opens and disposes its own connection from the injected NpgsqlDataSource. List routes
 * set each row's ImageUrl through ImageStore.Poster. Detail routes attach the advertiser by Dapper
 * multi-mapping and answer 404 when no row matches. WithPerson and MapProperties build the queries
 * that several routes share.
 */
using Dapper;
using ModelsShare;
using Npgsql;

namespace WelsaNor.Api;

// The API that the pages call, on the PostgreSQL schema of Database/schema.sql.
public static class AdsApi
{
    public record ContactMessage(string? Title, string? Contactdetails, string? Messagebody);

    /// <summary>
    /// The personid column is aliased to person because every query using these columns splits on
    /// that name: columns before it fill the ad, and it and the ones after fill Person.
    /// </summary>
    private const string PersonColumns = "pe.personid AS person, pe.name, pe.phone, pe.mobile";

    public static void MapAdsApi(this IEndpointRouteBuilder app)
    {
        app.MapGet("/api/images/{advType}/{id:int}", (string advType, int id, ImageStore images) => images.Urls(advType, id));

        // The {advType} segment must be present but is never read, so room posters always come
        // from the Rooms folder.
        app.MapGet("/api/rooms-with-posters/{advType}", async (NpgsqlDataSource db, ImageStore images) =>
        {
            using var conn = db.CreateConnection();
            var rooms = (await conn.QueryAsync<RoomAdv>(
                "SELECT roomid, propertyaddress AS cityarea, availablefrom AS availabilitydate, suggestedrent AS rentprice FROM rooms ORDER BY roomid")).ToList();
            rooms.ForEach(r => r.ImageUrl = images.Poster("Rooms", r.Roomid));
            return rooms;
        });

        // The LEFT JOIN keeps a room whose personid is null or unmatched, so only a missing roomid
        // gives 404.
        app.MapGet("/api/RoomDetailsDto/{id:int}", async (int id, NpgsqlDataSource db) =>
            (await WithPerson<RoomDetailsDto>(db, "rooms r", "WHERE r.roomid = @id", (room, person) => room.Person = person, new { id }))
                .FirstOrDefault() is { } room ? Results.Ok(room) : Results.NotFound());

        MapProperties<FlatAdv, FlatDetailsDto>(app, "flats", "Flats", "FlatDetailsDto");
        MapProperties<HousesAdv, HouseDetailsDto>(app, "houses", "Houses", "HouseDetailsDto");

        app.MapGet("/api/CarpoolingDto", (NpgsqlDataSource db) =>
            WithPerson<CarpoolingDto>(db, "carpooling c", "ORDER BY c.carpoolingid", (ad, person) => ad.Person = person));

        app.MapGet("/api/RoommatesQues", (NpgsqlDataSource db) =>
            WithPerson<RoommatesQuesDto>(db, "roommatesques q", "ORDER BY q.roommatesquesid", (ques, person) => ques.Person = person));

        // Answers with the thank-you text once the insert returns; if the insert throws, the
        // request ends in a server error instead.
        app.MapPost("/api/SaveContactMessage", async (ContactMessage message, NpgsqlDataSource db) =>
        {
            using var conn = db.CreateConnection();
            await conn.ExecuteAsync(
                "INSERT INTO contactmessages (title, contactdetails, messagebody) VALUES (@Title, @Contactdetails, @Messagebody)", message);
            return Results.Text("Thank you, your message has been sent.");
        });
    }

    // The rows of a table (aliased by one letter) with the person whose personid they hold.
    private static async Task<IEnumerable<T>> WithPerson<T>(NpgsqlDataSource db, string table, string rest, Action<T, Person?> setPerson, object? param = null)
    {
        using var conn = db.CreateConnection();
        // Takes the last character of the table string as its alias, so "rooms r" gives r; the
        // table text must end with a one-letter alias.
        var alias = table[^1];
        return await conn.QueryAsync<T, Person, T>(
            $"SELECT {alias}.*, {PersonColumns} FROM {table} LEFT JOIN persons pe ON pe.personid = {alias}.personid {rest}",
            (row, person) => { setPerson(row, person); return row; }, param, splitOn: "person");
    }

    // Flats and houses share the properties table, told apart by advtype.
    private static void MapProperties<TAdv, TDetails>(IEndpointRouteBuilder app, string listName, string advType, string detailsName)
        where TAdv : PropertyAdv
        where TDetails : PropertyDetailsDto
    {
        // The doubled braces leave a literal {advType} route segment that the handler ignores; the
        // SQL and the image folder use the advType argument captured by this method.
        app.MapGet($"/api/{listName}-with-posters/{{advType}}", async (NpgsqlDataSource db, ImageStore images) =>
        {
            using var conn = db.CreateConnection();
            var ads = (await conn.QueryAsync<TAdv>(
                "SELECT propertyid, cityarea, availabilitydate, furnishedstatus, rentprice FROM properties WHERE advtype = @advType ORDER BY propertyid",
                new { advType })).ToList();
            ads.ForEach(a => a.ImageUrl = images.Poster(advType, a.Propertyid));
            return ads;
        });

        app.MapGet($"/api/{detailsName}/{{id:int}}", async (int id, NpgsqlDataSource db) =>
        {
            using var conn = db.CreateConnection();
            // Splits each row at company and at person. Both joins test p.type, so for a Company
            // row with memberid 1 only the companies join matches and the person columns are all
            // null; an Individual row does the reverse.
            var details = await conn.QueryAsync<TDetails, Company, Person, TDetails>(
                "SELECT p.*, co.companyid AS company, co.title, co.contactperson, co.phone, co.mobile, " + PersonColumns +
                " FROM properties p" +
                " LEFT JOIN companies co ON p.type = 'Company' AND co.companyid = p.memberid" +
                " LEFT JOIN persons pe ON p.type = 'Individual' AND pe.personid = p.memberid" +
                " WHERE p.propertyid = @id AND p.advtype = @advType",
                (d, company, person) => { d.Company = company; d.Person = person; return d; },
                new { id, advType }, splitOn: "company,person");
            // Because of the advtype condition, asking the flat details route for a house id
            // answers 404.
            return details.FirstOrDefault() is { } d ? Results.Ok(d) : Results.NotFound();
        });
    }
}
