// Fills a table from a list action that reads DataTables-style form fields (draw, start, length,
// search[value], order[0][column], order[0][dir], columns[i][name]) and answers { draw, recordsTotal, data }.
// Posts the fields, with the page's anti-forgery token, and hands the JSON answer to done.
function post(url, fields, done) {
    var body = new URLSearchParams();
    for (var name in fields) body.append(name, fields[name]);
    var token = document.querySelector("input[name=__RequestVerificationToken]");
    if (token) body.append(token.name, token.value);
    fetch(url, { method: "POST", body: body, credentials: "same-origin" })
        .then(function (response) { return response.json(); })
        .then(done);
}

function dataList(url, columns, renderRow) {
    var list = { start: 0, length: 10, draw: 0, order: 0, dir: "asc", total: 0 };
    var table = document.getElementById("list");
    list.load = function () {
        var fields = {
            "draw": ++list.draw, "start": list.start, "length": list.length,
            "search[value]": document.getElementById("search").value,
            "order[0][column]": list.order, "order[0][dir]": list.dir
        };
        columns.forEach(function (column, i) { fields["columns[" + i + "][name]"] = column; });
        post(url, fields, function (result) {
            list.total = result.recordsTotal;
            var body = table.tBodies[0];
            body.innerHTML = "";
            result.data.forEach(function (item) { body.appendChild(renderRow(item)); });
            document.getElementById("info").textContent = result.data.length === 0 ? "No records"
                : (list.start + 1) + "-" + (list.start + result.data.length) + " of " + result.recordsTotal;
        });
    };
    Array.prototype.forEach.call(table.tHead.rows[0].cells, function (cell, i) {
        if (i < columns.length) cell.onclick = function () {
            list.dir = list.order === i && list.dir === "asc" ? "desc" : "asc";
            list.order = i;
            list.load();
        };
    });
    document.getElementById("find").onclick = function () { list.start = 0; list.load(); };
    document.getElementById("prev").onclick = function () { list.start = Math.max(0, list.start - list.length); list.load(); };
    document.getElementById("next").onclick = function () { if (list.start + list.length < list.total) { list.start += list.length; list.load(); } };
    list.load();
    return list;
}

// A table row of text cells, then a cell with the given links or buttons.
function row(texts, actions) {
    var tr = document.createElement("tr");
    texts.forEach(function (text) {
        var td = document.createElement("td");
        td.textContent = text === null || text === undefined ? "" : text;
        tr.appendChild(td);
    });
    var last = document.createElement("td");
    actions.forEach(function (action) { last.appendChild(action); last.appendChild(document.createTextNode(" ")); });
    tr.appendChild(last);
    return tr;
}

function link(text, href) {
    var a = document.createElement("a");
    a.textContent = text;
    a.href = href;
    return a;
}

function button(text, onclick) {
    var b = document.createElement("button");
    b.type = "button";
    b.textContent = text;
    b.onclick = onclick;
    return b;
}
