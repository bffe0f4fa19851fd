-- JalsaNia schema. Lower-case names whose PascalCase forms are the DTO members (drivingexperience_years -> DrivingexperienceYears).
CREATE TABLE IF NOT EXISTS persons (
    personid serial PRIMARY KEY,
    name text,
    phone text,
    mobile text
);

CREATE TABLE IF NOT EXISTS companies (
    companyid serial PRIMARY KEY,
    title text,
    contactperson text,
    phone text,
    mobile text
);

CREATE TABLE IF NOT EXISTS rooms (
    roomid serial PRIMARY KEY,
    personid int REFERENCES persons,
    propertyaddress text,
    availablefrom date NOT NULL,
    suggestedrent numeric NOT NULL,
    status text,
    propertyfloor text,
    bedroomscount int,
    totalaream2 numeric,
    roomaream2 numeric,
    createdat timestamp DEFAULT now(),
    haselevator boolean,
    hasinternet boolean,
    climatecentralheating boolean,
    climateunderfloor boolean,
    climateaircondition boolean,
    climatesplitunit boolean,
    privatebathroom boolean,
    electricity boolean,
    water boolean,
    internet boolean,
    sharedexpenses boolean,
    parkingoption text,
    nearinstitution text,
    landlinephone text,
    climateother text,
    tvoption text,
    visitorspolicy text,
    musicpolicy text,
    smoking text,
    houserules text,
    nottolerated text,
    admin_notes text
);

-- Flats and houses: advtype is 'Flats' or 'Houses'; type 'Company' (memberid = companyid) or 'Individual' (memberid = personid).
CREATE TABLE IF NOT EXISTS properties (
    propertyid serial PRIMARY KEY,
    advtype text NOT NULL,
    type text NOT NULL,
    memberid int NOT NULL,
    cityarea text,
    availabilitydate date NOT NULL,
    rentprice numeric NOT NULL,
    status text,
    build_year int,
    bedroomcount int,
    numberofshowers int,
    numberoftoilets int,
    coveredparkingcount int,
    uncoveredparkingcount int,
    totalareasqm numeric,
    bedroom1sqm numeric,
    bedroom2sqm numeric,
    bedroom3sqm numeric,
    bedroom4sqm numeric,
    availableimmediately boolean,
    haselevator boolean,
    hasprivatebathroom boolean,
    hasprivatebathroomwithwardrobe boolean,
    hasparking boolean,
    nearuniversity boolean,
    pets_allowed boolean,
    furnishedstatus text,
    furnishingdetails text,
    heatingtype text,
    otherheatingdetails text,
    universityname text,
    importantnotes text,
    apartment_type text,
    floornumber int,
    housetype text
);

CREATE TABLE IF NOT EXISTS carpooling (
    carpoolingid serial PRIMARY KEY,
    personid int REFERENCES persons,
    carcapacity int,
    drivingexperience_years int,
    arrivaltime time,
    returntime time,
    availablefromdate timestamp,
    created_at timestamp DEFAULT now(),
    status text,
    residenceregion text,
    residencearea text,
    destinationregion text,
    destinationarea text,
    hascar text,
    identifier text,
    validlicense text,
    licensetype text,
    hasinsurance text,
    isinsuredinkoinopraxia text,
    declaration_agreement text,
    availableweekdays text,
    willingtopickup_others text,
    agreeonfixedprice text,
    smokingpreference text,
    residentdetails text,
    notes text,
    admin_notes text
);

CREATE TABLE IF NOT EXISTS contactmessages (
    contactmessageid serial PRIMARY KEY,
    title text,
    contactdetails text,
    messagebody text,
    createdat timestamp DEFAULT now()
);

-- Roommate questionnaires: a code and an "other" text per answer (labels in Models/RoommateLabelMaps.cs).
CREATE TABLE IF NOT EXISTS roommatesques (
    roommatesquesid serial PRIMARY KEY,
    personid int REFERENCES persons,
    country text,
    university text,
    languages text,
    languages_other text,
    smoking text,
    smoking_other text,
    pets text,
    pets_other text,
    diet text,
    diet_other text,
    music text,
    music_other text,
    visitors text,
    visitors_other text,
    cleanliness text,
    cleanliness_other text,
    cooking text,
    cooking_other text,
    place_found text,
    place_found_other text
);
